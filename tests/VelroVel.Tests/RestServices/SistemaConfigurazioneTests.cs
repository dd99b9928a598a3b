/*
 * Checks the chiaveRaccordo format that system and configuration rest services build for deletes.
 * It also checks that the company-data setting service only sends settings named after company
 * subjects. Each delete goes through ExecuteAction with SYS_CHANGE_OPERATION "D" and a
 * DueKeyWrapper carrying the row key. The recorded requests are compared in call order.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;
using Xunit;

namespace VelroVel.Tests.RestServices
{
    /// <summary>
    /// Le tabelle di sistema e di configurazione, attraverso i rest service come li costruisce ChangeTrackingUpload.
    /// </summary>
    public class SistemaConfigurazioneTests
    {
        [Fact]
        public void Delete_SendsTheChiaveRaccordoOfTheServiceFormat_ForIntStringDecimalBoolAndStringKeys()
        {
            using (var cloud = new CloudDiTest())
            {
                // One key of each kind: IntKeys 3 gives IdCassa:3, StringKey EUR gives Valuta:EUR,
                // DecimalKey 50m gives Taglio:50 with no decimals, and BoolKey true gives
                // IsDispensabile:True, the capitalised form bool.ToString produces.
                new TabCashMachineLivelliPerCassaPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabCashMachine_LivelliPerCassa",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 3 }, StringKey = "EUR", DecimalKey = 50m, BoolKey = true });
                // Only StringKey is set, producing the single segment ChiaveOpzione:StampaLogo
                // after the table name.
                new TabOpzioniDescrizionePortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabOpzioniDescrizione",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { StringKey = "StampaLogo" });

                Assert.Equal(new[]
                {
                    "DELETE /api/RendirestiLivelli?chiaveRaccordo=tabCashMachine_LivelliPerCassa.IdCassa:3.Valuta:EUR.Taglio:50.IsDispensabile:True",
                    "DELETE /api/TabOpzioniDescrizioni?chiaveRaccordo=tabOpzioniDescrizione.ChiaveOpzione:StampaLogo"
                }, cloud.Richieste);
            }
        }

        [Fact]
        public void CompanyDataSetting_IsSentOnlyForTheCompanySubjectNames()
        {
            using (var cloud = new CloudDiTest())
            {
                // The settings list maps id 7 to IdMagazzinoCorrente, which is not a company
                // subject name, so the PUT for key 7 must be refused with false before any request
                // is made.
                cloud.OptionManagerIdentifier.TabImpostazioniDue = new List<tabImpostazioni> { new tabImpostazioni { idImpostazione = 7, descrizione = "IdMagazzinoCorrente" } };
                var restService = new TabImpostazioniDatiAziendaSoggettoPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier);

                Assert.False(restService.ExecutePut(new DueKeyWrapper { IntKeys = new[] { 7 } }));
                Assert.Empty(cloud.Richieste);
            }
        }
    }
}
