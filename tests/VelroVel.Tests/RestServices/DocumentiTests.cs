/*
 * Calls ExecuteAction on single porting rest services with a change-tracking operation and a DUE
 * key. Each test checks what the CloudDiTest cloud recorded: the exact delete URLs, including one
 * delete that goes to two endpoints, how many times a refused document line is posted, and the
 * body of a transport update. Each test creates its own CloudDiTest in a using block, so the
 * listener and database live only for that test.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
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
                // "D" with integer key 42 is the delete of one header row.
                new TabTestateMagazzinoPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabTestateMagazzino",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 42 } });

                // A single request is expected, because the token call is not recorded. The key
                // has the form table.column:key.
                Assert.Equal(new[] { "DELETE /api/MovimentiMagazzino?chiaveRaccordo=tabTestateMagazzino.IdTestata:42" }, cloud.Richieste);
                // Come PulisciRecordDuplicati di Init: la chiave DUE è il testo dopo l'ultimo ':'.
                var chiaveRaccordo = cloud.Richieste[0].Substring(cloud.Richieste[0].IndexOf('=') + 1);
                // Worked example: the text after '=' is "tabTestateMagazzino.IdTestata:42", the
                // text after its last ':' is "42", and that parses to 42.
                Assert.Equal(42, int.Parse(chiaveRaccordo.Substring(chiaveRaccordo.LastIndexOf(':') + 1)));
            }
        }

        [Fact]
        public void PaymentDelete_GoesToTheReceiptAndThePreBillWithTheSameKey_BecauseTheGoneRowNoLongerSaysWhichItWas()
        {
            using (var cloud = new CloudDiTest())
            {
                new TabPagamentiScontriniBackOfficePortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabPagamentiScontriniBackOffice",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 7 } });

                // Assert.Equal compares the sequences in order, so the receipt delete must come
                // before the pre-bill delete.
                Assert.Equal(new[]
                {
                    "DELETE /api/ScontriniPagamenti?chiaveRaccordo=tabPagamentiScontriniBackOffice.id:7",
                    "DELETE /api/PrecontiPagamenti?chiaveRaccordo=tabPagamentiScontriniBackOffice.id:7"
                }, cloud.Richieste);
            }
        }

        [Fact]
        public void DocumentLine_WhoseHeaderTheCloudKeepsRefusing_IsGivenUpAfterTwentyRetries()
        {
            using (var cloud = new CloudDiTest())
            {
                // These rows give the DUE queries for the headers something to return, so the
                // service has header data to resend after each refusal.
                cloud.RigheDue["SELECT COUNT(*) FROM tabTestateOrdiniCliente"] = new Dictionary<string, string> { { "Righe", "1" } };
                cloud.RigheDue["FROM tabTestateOrdiniCliente t WHERE"] = new Dictionary<string, string> { { "Numero", "1" } };
                cloud.RigheDue["FROM tabDettaglioPreventivi t WHERE"] = new Dictionary<string, string> { { "IdTestata", "6" } };
                cloud.RigheDue["FROM tabTestatePreventivi t WHERE"] = new Dictionary<string, string> { { "Numero", "1" } };
                // Each POST to this endpoint gets a StatementConflicted result naming the header
                // table, so the cloud never accepts the line.
                cloud.Risposte["/api/OrdiniClientiDettagli"] = "{\"result_code\":\"StatementConflicted\",\"error_message\":\"The conflict occurred in table \\\"dbo.OrdineCliente\\\".\"}";
                cloud.Risposte["/api/PreventiviDettagli"] = "{\"result_code\":\"StatementConflicted\",\"error_message\":\"The conflict occurred in table \\\"dbo.Preventivo\\\".\"}";
                var insert = new BaseChangeTracking { SYS_CHANGE_OPERATION = "I" };

                // The order line has a two-part key, 5 and 1. The quote line below has the single
                // key 2.
                new TabDettaglioOrdiniClientePortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabDettaglioOrdiniCliente",
                    insert, new DueKeyWrapper { IntKeys = new[] { 5, 1 } });
                new TabDettaglioPreventiviPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabDettaglioPreventivi",
                    insert, new DueKeyWrapper { IntKeys = new[] { 2 } });

                // Il primo invio e un nuovo invio dopo ogni testata ricaricata, fino al livello 21.
                Assert.Equal(22, cloud.Richieste.Count(x => x == "POST /api/OrdiniClientiDettagli"));
                // The quote line is refused the same way through its own endpoint and reaches the
                // same count.
                Assert.Equal(22, cloud.Richieste.Count(x => x == "POST /api/PreventiviDettagli"));
            }
        }

        [Fact]
        public void TransportUpdate_WhoseCloudResponseCarriesNoId_LinksTheMovementToTheStoredTransport()
        {
            using (var cloud = new CloudDiTest())
            {
                // The movement's stored IdCloud is 9 and the transport's is 4.
                cloud.RigheDue["SELECT IdCloud FROM tabTestateMagazzino WHERE"] = new Dictionary<string, string> { { "IdCloud", "9" } };
                cloud.RigheDue["SELECT IdCloud FROM tabInfoDDT WHERE"] = new Dictionary<string, string> { { "IdCloud", "4" } };
                cloud.RigheDue["FROM tabTestateMagazzino t WHERE"] = new Dictionary<string, string> { { "Numero", "1" } };
                // The PUT answer carries only the movement Id, 9, and no transport id.
                cloud.Risposte["/api/MovimentiMagazzino/9"] = "{\"data\":{\"Id\":9}}";

                new TabInfoDdtPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("tabInfoDDT",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "U" }, new DueKeyWrapper { IntKeys = new[] { 12 } });

                // Corpi is read at the index of the PUT in Richieste, because the two lists are
                // index-aligned. If that PUT is missing, IndexOf returns -1 and the indexer
                // throws, so the test fails.
                Assert.Contains("\"MovimentoMagazzinoTrasportoId\":4", cloud.Corpi[cloud.Richieste.IndexOf("PUT /api/MovimentiMagazzino/9")]);
            }
        }
    }
}
