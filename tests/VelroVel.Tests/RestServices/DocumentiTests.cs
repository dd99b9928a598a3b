using VelroVel.Cloud.Porting.RestServices.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.Base;
using Xunit;

namespace VelroVel.Tests.RestServices
{
    /// <summary>
    /// I documenti, attraverso i rest service come li costruisce ChangeTrackingUpload.
    /// </summary>
    public class DocumentiTests
    {
        [Fact]
        public void HeaderDelete_SendsTheChiaveRaccordoWhoseLastPartInitReadsBackAsTheDueKey()
        {
            using (var cloud = new CloudDiTest())
            {
                // A header delete with a single int key sends one DELETE whose chiaveRaccordo is
                // table.Column:value, so 42 becomes tabTestateMagazzino.IdTestata:42.
                new TabTestateMagazzinoPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabTestateMagazzino",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 42 } });

                Assert.Equal(new[] { "DELETE /api/MovimentiMagazzino?chiaveRaccordo=tabTestateMagazzino.IdTestata:42" }, cloud.Richieste);
                // Come PulisciRecordDuplicati di Init: la chiave DUE è il testo dopo l'ultimo ':'.
                var chiaveRaccordo = cloud.Richieste[0].Substring(cloud.Richieste[0].IndexOf('=') + 1);
                // The key must stay last in the chiaveRaccordo with nothing after it; otherwise
                // the text after the final ':' would no longer parse back to 42.
                Assert.Equal(42, int.Parse(chiaveRaccordo.Substring(chiaveRaccordo.LastIndexOf(':') + 1)));
            }
        }

        [Fact]
        public void PaymentDelete_GoesToTheReceiptAndThePreBillWithTheSameKey_BecauseTheGoneRowNoLongerSaysWhichItWas()
        {
            using (var cloud = new CloudDiTest())
            {
                // One payment key is sent to both the receipt and the pre-bill payments. The
                // assertion fixes the order, receipts first, so reordering the calls fails this
                // test.
                new TabPagamentiScontriniBackOfficePortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabPagamentiScontriniBackOffice",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 7 } });

                Assert.Equal(new[]
                {
                    "DELETE /api/ScontriniPagamenti?chiaveRaccordo=tabPagamentiScontriniBackOffice.id:7",
                    "DELETE /api/PrecontiPagamenti?chiaveRaccordo=tabPagamentiScontriniBackOffice.id:7"
                }, cloud.Richieste);
            }
        }
    }
}
