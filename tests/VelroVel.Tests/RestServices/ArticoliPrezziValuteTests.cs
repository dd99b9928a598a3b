/*
 * Tests that the upload rest services build the right cloud requests for deletes and updates. Each
 * test creates one service on CloudDiTest's inizializzazione and option manager. It calls
 * ExecuteAction with the table name, a change row and a DueKeyWrapper of keys, then compares the
 * recorded request lines exactly. A chiaveRaccordo is the table name followed by Field:value pairs
 * joined by dots.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using Xunit;

namespace VelroVel.Tests.RestServices
{
    /// <summary>
    /// Articoli, prezzi e valute, attraverso i rest service come li costruisce ChangeTrackingUpload.
    /// </summary>
    public class ArticoliPrezziValuteTests
    {
        /// <summary>
        /// Only SYS_CHANGE_OPERATION is set; the key values come from the DueKeyWrapper of each
        /// call.
        /// </summary>
        private static readonly BaseChangeTracking Delete = new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" };

        [Fact]
        public void PurchasePriceDelete_SendsFiveParts_WithTheSupplierCodeEscaped()
        {
            using (var cloud = new CloudDiTest())
            {
                // As the expected key shows, IntKeys 7,1,2,3 map to idFornitore and the three
                // variant ids, and StringKey maps to CodiceArticoloFornitore.
                new TabPrezziAcquistoPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("TabPrezziAcquisto", Delete,
                    new DueKeyWrapper { StringKey = "AB 12'X", IntKeys = new[] { 7, 1, 2, 3 } });

                // The code "AB 12'X" loses its space and has its apostrophe replaced, giving
                // AB12_APICE_X in the key.
                Assert.Equal(new[] { "DELETE /api/PrezziAcquisto?chiaveRaccordo=TabPrezziAcquisto.idFornitore:7.CodiceArticoloFornitore:AB12_APICE_X.idVariante1:1.idVariante2:2.idVariante3:3" },
                    cloud.Richieste);
            }
        }

        [Fact]
        public void ExchangeRateDelete_FormatsTheDateWithChiaveRaccordoDataFormat()
        {
            using (var cloud = new CloudDiTest())
            {
                new TabValuteCambiPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabValute_Cambi", Delete,
                    new DueKeyWrapper { StringKey = "EUR", StringSecondKey = "USD", DateTimeKey = new DateTime(2024, 3, 1, 8, 30, 0) });

                // The date 2024-03-01 08:30 is written as 2024-03-01T08:30:00, with no time zone
                // and no fraction.
                Assert.Equal(new[] { "DELETE /api/ValuteGiornaliConversioni?chiaveRaccordo=tabValute_Cambi.ValutaIniziale:EUR.ValutaFinale:USD.DataValidoDal:2024-03-01T08:30:00" },
                    cloud.Richieste);
            }
        }

        [Fact]
        public void DefaultVariantProduct_IsDeletedByTheSameKey_FromTheVariantAndFromTheArticle()
        {
            using (var cloud = new CloudDiTest())
            {
                // Variant ids of -1 mark the article's default variant.
                new TabArticoliVariantiPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabarticoli_varianti", Delete,
                    new DueKeyWrapper { IntKeys = new[] { 5, -1, -1, -1 } });
                new TabArticoliPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabArticoli", Delete,
                    new DueKeyWrapper { IntKeys = new[] { 5 } });

                // Both services send the same Prodotti delete keyed by tabarticoli_varianti, and
                // only the article service also deletes its Articoli/Retail record.
                Assert.Equal(new[]
                {
                    "DELETE /api/Prodotti?chiaveRaccordo=tabarticoli_varianti.idArticolo:5.idVariante1:-1.idVariante2:-1.idVariante3:-1",
                    "DELETE /api/Prodotti?chiaveRaccordo=tabarticoli_varianti.idArticolo:5.idVariante1:-1.idVariante2:-1.idVariante3:-1",
                    "DELETE /api/Articoli/Retail?chiaveRaccordo=tabArticoli.IdArticolo:5"
                }, cloud.Richieste);
            }
        }

        [Fact]
        public void VariantGroupUpdate_WhoseCloudRecordIsGone_CreatesItAgain()
        {
            using (var cloud = new CloudDiTest())
            {
                // The lookup in Due finds IdCloud 8 for the group.
                cloud.RigheDue["SELECT IdCloud FROM tabAnagraficaGruppiVarianti WHERE"] = new Dictionary<string, string> { { "IdCloud", "8" } };

                new TabAnagraficaGruppiVariantiPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabAnagraficaGruppiVarianti",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, new DueKeyWrapper { IntKeys = new[] { 3 } });

                // The cloud holds no record 8, so the GET finds nothing and the update turns into
                // a POST that creates the group again.
                Assert.Equal(new[] { "GET /api/VariantiProdottiGruppi/8", "POST /api/VariantiProdottiGruppi" }, cloud.Richieste);
                // The IdCloud of the new record is written back to the Due row.
                Assert.Contains(cloud.ComandiDue, x => x.Contains("UPDATE tabAnagraficaGruppiVarianti SET IdCloud = @IdCloud"));
            }
        }
    }
}
