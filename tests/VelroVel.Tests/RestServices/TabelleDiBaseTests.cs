/*
 * Checks base tables through their rest services as ChangeTrackingUpload builds them. Deletes must
 * send a chiaveRaccordo in the service's format, covering a string code, two int keys and single
 * int keys whose column names differ by table. The Comuni lookup must query the cloud by code and
 * set the wrapper's IdCloud only when a record comes back. Every outgoing request is read from
 * cloud.Richieste and compared in call order.
 */
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using Xunit;

namespace VelroVel.Tests.RestServices
{
    /// <summary>
    /// Le tabelle di base (aliquote, famiglie, comuni, …), attraverso i rest service come li costruisce ChangeTrackingUpload.
    /// </summary>
    public class TabelleDiBaseTests
    {
        [Fact]
        public void Delete_SendsTheChiaveRaccordoOfTheServiceFormat_ForTheTrimmedCodeAndForTwoIntKeys()
        {
            using (var cloud = new CloudDiTest())
            {
                // The code "22  " carries trailing spaces; the expected key Codice:22 shows they
                // are trimmed before the chiaveRaccordo is built.
                new TabAliquoteIvaPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabAliquoteIva",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { StringKey = "22  " });
                // Two int keys 4 and 7 become IdFamiglia:4.IdSottoFamiglia:7, in the order they
                // appear in IntKeys.
                new TabSottoFamigliePortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("TabSottoFamiglie",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 4, 7 } });

                Assert.Equal(new[]
                {
                    "DELETE /api/Imposte?chiaveRaccordo=tabAliquoteIva.Codice:22",
                    "DELETE /api/Reparti?chiaveRaccordo=TabSottoFamiglie.IdFamiglia:4.IdSottoFamiglia:7"
                }, cloud.Richieste);
            }
        }

        [Fact]
        public void WarehouseDelete_SendsItsChiaveRaccordo()
        {
            using (var cloud = new CloudDiTest())
            {
                new TabMagazziniPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabMagazzini",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 2 } });
                // This table names its key column id in lowercase, so key 9 becomes
                // tabMagazziniCaratteristiche.id:9 on the CaratteristicheMagazzini resource.
                new TabMagazziniCaratteristichePortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabMagazziniCaratteristiche",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 9 } });

                Assert.Equal(new[]
                {
                    "DELETE /api/Magazzini?chiaveRaccordo=tabMagazzini.IdMagazzino:2",
                    "DELETE /api/CaratteristicheMagazzini?chiaveRaccordo=tabMagazziniCaratteristiche.id:9"
                }, cloud.Richieste);
            }
        }

        /// <summary>
        /// In the first case the cloud returns one item with Id 42, so the row is linked to 42. In
        /// the second case Items is empty, so IdCloud stays null.
        /// </summary>
        [Theory]
        [InlineData("{\"data\":{\"Items\":[{\"Id\":42,\"Codice\":\"H501\"}]}}", 42L)]
        [InlineData("{\"data\":{\"Items\":[]}}", null)]
        public void ComuniGet_LooksTheCodeUpInTheCloud_AndLinksTheRowOnlyToARecordFound(string risposta, long? idCloud)
        {
            using (var cloud = new CloudDiTest())
            {
                // Risposte maps a resource path to the JSON body returned for it; both cases wrap
                // the list under data.Items.
                cloud.Risposte["/api/Comuni"] = risposta;
                var dueKeyWrapper = new DueKeyWrapper { IntKeys = new[] { 5 }, StringKey = "H501" };

                // Operation G is a lookup. The service filters Comuni by the StringKey H501 rather
                // than by chiaveRaccordo, and writes any found Id into the wrapper.
                new TabComuniPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabComuni",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "G" }, dueKeyWrapper);

                // Exactly one GET is expected in both cases, so an empty result triggers no
                // further request.
                Assert.Equal(new[] { "GET /api/Comuni?$filter=Codice equalto ('H501')" }, cloud.Richieste);
                Assert.Equal(idCloud, dueKeyWrapper.IdCloud);
            }
        }
    }
}
