/*
 * Tests the porting client in two ways. One test runs the built RestClient exe under Mono, the way
 * the scheduler would. Its config points at a CloudDiTest instance and at a DUE database port that
 * drops every connection, and the test then reads the requests the fake cloud recorded and the
 * upload log. The other tests call ChangeTrackingDownload directly, with canned cloud answers in
 * Risposte keyed by path, and check the recorded requests and the DUE commands in ComandiDue. Each
 * test creates and disposes its own CloudDiTest.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using VelroVel.Cloud.Porting.RestClient;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Tests.RestServices;
using Xunit;

namespace VelroVel.Tests.RestClient
{
    /// <summary>
    /// Il programma come lo avvia lo scheduler, e il download.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void ScheduledRun_WithTheDueDatabaseUnreachable_RunsTheUploadAndDownloadPassesAndEndsTheUploadThroughGestioneErrore()
        {
            using (var cloud = new CloudDiTest())
            {
                // Il database DUE: una porta che chiude ogni connessione.
                var databaseDue = new TcpListener(IPAddress.Loopback, 0);
                databaseDue.Start();
                // This accept loop is never awaited and runs until Stop below makes the accept
                // throw. Each client is closed at once, so the program finds the DUE database
                // unreachable.
                Task.Run(async () => { while (true) (await databaseDue.AcceptTcpClientAsync()).Close(); });

                var cartella = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                var cartellaProgramma = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
                // The program and its config are copied to a fresh folder. The config can then be
                // changed without touching the test output, and the logs land in a folder that is
                // checked and then deleted.
                foreach (var file in Directory.GetFiles(cartellaProgramma, "*", SearchOption.AllDirectories))
                {
                    var destinazione = Path.Combine(cartella, file.Substring(cartellaProgramma.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(destinazione));
                    File.Copy(file, destinazione);
                }

                var configurazione = JObject.Parse(File.ReadAllText(Path.Combine(cartella, "Velrovel.Cloud.Porting.Config.json")));
                // The web API and the auto-update server both point at the fake cloud, and mailing
                // of errors is off, so every outgoing call reaches only this test.
                configurazione["VelroVelCloudPorting"]["Configuration"]["AutoUpdate"] = true;
                configurazione["VelroVelCloudPorting"]["Configuration"]["AutoUpdateServer"] = cloud.OptionManagerIdentifier.Config.VelroVelCloud.WebApi.WebApiAddress;
                configurazione["VelroVelCloudPorting"]["Configuration"]["IsSendErrorByEmail"] = false;
                configurazione["VelroVelCloud"]["WebApi"]["WebApiAddress"] = cloud.OptionManagerIdentifier.Config.VelroVelCloud.WebApi.WebApiAddress;
                configurazione["Due"]["Database"] = JObject.FromObject(new { DataSource = $"127.0.0.1,{((IPEndPoint)databaseDue.LocalEndpoint).Port}", InitialCatalog = "DUE", Username = "due" });
                File.WriteAllText(Path.Combine(cartella, "Velrovel.Cloud.Porting.Config.json"), configurazione.ToString());

                var avvio = new ProcessStartInfo("mono", "VelroVel.Cloud.Porting.RestClient.exe") { WorkingDirectory = cartella, UseShellExecute = false, RedirectStandardOutput = true };
                // Makes Mono resolve file paths without regard to case.
                avvio.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (var programma = Process.Start(avvio))
                {
                    // Il processo è residente: lo fermo quando la prima passata dell'upload ha riportato il suo errore e
                    // quella del download (il riallineamento della versione, con il download disabilitato) è finita.
                    programma.BeginOutputReadLine();
                    var limite = DateTime.Now.AddMinutes(2);
                    // Polls every 200 ms for at most two minutes. If the deadline passes, the loop
                    // still ends and the asserts below report what is missing.
                    while (!(Richiesta(cloud, "PUT /api/VelroVelCloudPorting/UploadLastError") && Richiesta(cloud, "PUT /api/VelroVelCloudPorting/DownloadLastError")) && DateTime.Now < limite)
                    {
                        Thread.Sleep(200);
                    }

                    // The process does not exit by itself, so it is killed once both error reports
                    // have been seen.
                    programma.Kill();
                    programma.WaitForExit();
                }

                databaseDue.Stop();
                var richieste = cloud.Richieste.ToList();
                // This is checked separately first because FindIndex gives -1 when the request is
                // absent, and -1 would make the ordering check below pass.
                Assert.True(richieste.FindIndex(x => x.StartsWith("GET /api/VelroVelCloudPorting/ServerCurrentCpuUsage")) >= 0);
                // The CPU usage request must be recorded before the upload error report.
                Assert.True(richieste.FindIndex(x => x.StartsWith("GET /api/VelroVelCloudPorting/ServerCurrentCpuUsage")) < richieste.FindIndex(x => x.StartsWith("PUT /api/VelroVelCloudPorting/UploadLastError")));
                Assert.Contains(richieste, x => x.StartsWith("GET /api/VelroVelCloudPorting/ChangeTrackingCurrentVersion"));
                Assert.Contains(richieste, x => x.StartsWith("PUT /api/VelroVelCloudPorting/DownloadLastError"));
                // The upload log is written in the working folder the process ran in.
                Assert.Contains("Il porting è stato interrotto", File.ReadAllText(Path.Combine(cartella, "VelroVel.Cloud.Porting.RestClient.Upload.log")));
                Directory.Delete(cartella, true);
            }
        }

        private static bool Richiesta(CloudDiTest cloud, string inizio)
        {
            // The list is read under a lock on itself while the process may still be adding
            // requests.
            lock (cloud.Richieste) return cloud.Richieste.Any(x => x.StartsWith(inizio));
        }

        [Fact]
        public void Download_HandsEachChangedTableToItsStep_AndSkipsTablesWithoutOne()
        {
            using (var cloud = new CloudDiTest())
            {
                // Two changed rows are served: reparti, which the download has no step for, and
                // articoli/retail with id 5, whose record is served below.
                cloud.Risposte["/api/VelroVelCloudPorting/ChangeTrackingChangedTables"] =
                    "{\"data\":[{\"TabellaZefiro\":\"reparti\",\"Id\":3,\"SYS_CHANGE_OPERATION\":\"U\"},{\"TabellaZefiro\":\"articoli/retail\",\"Id\":5,\"SYS_CHANGE_OPERATION\":\"U\"}]}";
                cloud.Risposte["/api/articoli/retail/5"] = "{\"data\":{\"Id\":5,\"Descrizione\":\"Pane\",\"ChiaveRaccordo\":\"tabArticoli.IdArticolo:\"}}";

                new ChangeTrackingDownload(cloud.OptionManagerIdentifier, new BootstrapPortingDownloadRestService(cloud.OptionManagerIdentifier)).Execute();

                Assert.Contains("GET /api/articoli/retail/5", cloud.Richieste);
                // No request for reparti shows that table was skipped rather than fetched.
                Assert.DoesNotContain(cloud.Richieste, x => x.StartsWith("GET /api/reparti"));
                // The article reaches the DUE database as an insert into tabArticoli, run under a
                // change tracking context.
                Assert.Contains(cloud.ComandiDue, x => x.Contains("WITH CHANGE_TRACKING_CONTEXT(@context) INSERT INTO tabArticoli"));
            }
        }

        [Fact]
        public void Download_OfADeletedArticle_DeletesItsDueRowWithTheDownloadContext_AndKeepsTheCloudVersionWhereInitReportsIt()
        {
            using (var cloud = new CloudDiTest())
            {
                cloud.Risposte["/api/VelroVelCloudPorting/ChangeTrackingCurrentVersion"] = "{\"data\":7}";
                cloud.Risposte["/api/VelroVelCloudPorting/ChangeTrackingChangedTables"] = "{\"data\":[{\"TabellaZefiro\":\"articoli/retail\",\"Id\":5,\"SYS_CHANGE_OPERATION\":\"D\",\"SYS_CHANGE_VERSION\":7}]}";
                cloud.Risposte["/api/articoli/retail/5"] = "{\"data\":{\"Id\":5,\"IsEliminato\":true}}";

                new ChangeTrackingDownload(cloud.OptionManagerIdentifier, new BootstrapPortingDownloadRestService(cloud.OptionManagerIdentifier)).Execute();

                // The delete must carry the download's context name, the N'...' literal.
                Assert.Contains(cloud.ComandiDue, x => x.Contains("N'VelroVel.Cloud.Porting.Download'") && x.Contains("DELETE FROM tabArticoli WHERE IdCloud = @IdCloud"));
                // The version 7 served by the cloud ends up as ChangeTrackingCurrentVersion on the
                // option manager.
                Assert.Equal(7, cloud.OptionManagerIdentifier.ChangeTrackingCurrentVersion);
            }
        }

        [Fact]
        public void BulkDownload_SendsTheQueuedChiaveRaccordoAtTheEnd()
        {
            using (var cloud = new CloudDiTest())
            {
                // The program's AutoMapper setup is run here because the download is started
                // without going through Program's own start.
                Program.InizializzaAutoMapper();
                // Turns on bulk download. The changed tables and the other resource lists are
                // served empty, so article 5 is the only record the pass receives.
                cloud.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaDownloadMassivo = true;
                cloud.Risposte["/api/VelroVelCloudPorting/ChangeTrackingChangedTables"] = "{\"data\":[]}";
                foreach (var risorsa in new[] { "categorie/retail", "reparti", "unitamisuraconversioni", "variantiprodotti" })
                {
                    cloud.Risposte[$"/api/{risorsa}"] = "{\"data\":{\"Items\":[]}}";
                }

                cloud.Risposte["/api/articoli/retail"] = "{\"data\":{\"Items\":[{\"Id\":5,\"Descrizione\":\"Pane\"}]}}";

                new ChangeTrackingDownload(cloud.OptionManagerIdentifier, new BootstrapPortingDownloadRestService(cloud.OptionManagerIdentifier)).Execute();

                // A PUT for article 5 after the download shows that the ChiaveRaccordo queued
                // during the pass was sent at its end.
                Assert.Contains("PUT /api/articoli/retail/5", cloud.Richieste);
            }
        }
    }
}
