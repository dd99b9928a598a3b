/*
 * Tests how Inizializzazione reports errors to the cloud through UploadLastError, and how
 * ClonaUtente treats a cloud refusal. Each test builds a CloudDiTest and sets its option manager
 * on the inizializzazione. It also sets a BootstrapPortingUploadRestService built on that manager,
 * so the requests reach the recording cloud. The test then drives the inizializzazione and checks
 * the requests and bodies it recorded, or the SQL commands a DatabaseDueVuoto saw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Tests.RestServices;
using Xunit;

namespace VelroVel.Tests.Init
{
    /// <summary>
    /// L'inizializzazione delle passate: la segnalazione degli errori e la clonazione delle opzioni chiesta dal cloud.
    /// </summary>
    public class InizializzazioneTests
    {
        [Fact]
        public void AnErrorAfterASuccessfulPass_IsReportedToTheCloudAgain()
        {
            using (var cloud = new CloudDiTest())
            {
                // Email sending is turned off, so the count below depends on the reports to the
                // cloud alone.
                cloud.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsSendErrorByEmail = false;
                var inizializzazione = cloud.Inizializzazione;
                inizializzazione.OptionManagerIdentifier = cloud.OptionManagerIdentifier;
                inizializzazione._bootstrapPortingUploadRestService = new BootstrapPortingUploadRestService(cloud.OptionManagerIdentifier);

                inizializzazione.GestioneErrore(new Exception("Database DUE non raggiungibile"));
                // The two errors carry the same message, which is the case under test: the
                // successful pass between them must not keep the second one from being sent.
                inizializzazione.SyncronizationSuccess();
                inizializzazione.GestioneErrore(new Exception("Database DUE non raggiungibile"));

                // L'errore, l'azzeramento della passata riuscita e l'errore della passata dopo.
                Assert.Equal(3, cloud.Richieste.Count(x => x.StartsWith("PUT /api/VelroVelCloudPorting/UploadLastError")));
            }
        }

        [Fact]
        public void AnError_WithTheEmailOnAndNoSmtpSection_IsReportedToTheCloudOnce_AsItIs()
        {
            using (var cloud = new CloudDiTest())
            {
                var inizializzazione = cloud.Inizializzazione;
                inizializzazione.OptionManagerIdentifier = cloud.OptionManagerIdentifier;
                inizializzazione._bootstrapPortingUploadRestService = new BootstrapPortingUploadRestService(cloud.OptionManagerIdentifier);

                inizializzazione.GestioneErrore(new Exception("Database DUE non raggiungibile"));

                // Split('?')[0] drops the query string, so this checks that exactly one request
                // was made, to UploadLastError, whatever its parameters.
                Assert.Equal(new[] { "PUT /api/VelroVelCloudPorting/UploadLastError" }, cloud.Richieste.Select(x => x.Split('?')[0]));
                // The message may travel in the query or in the body, so the checks search both
                // joined together.
                Assert.Contains("Database DUE non raggiungibile", cloud.Richieste[0] + cloud.Corpi[0]);
                Assert.DoesNotContain("email", cloud.Richieste[0] + cloud.Corpi[0]);
            }
        }

        [Fact]
        public void UserOptionsClone_LeavesTheLocalOptions_WhenTheCloudDoesNotGiveThem()
        {
            using (var cloud = new CloudDiTest())
            using (var databaseDue = new DatabaseDueVuoto())
            {
                // A query whose text contains this fragment gets back one row with IDUtente 3.
                databaseDue.Righe["FROM tabUtenti WHERE IdCloud"] = new Dictionary<string, string> { { "IDUtente", "3" } };
                cloud.OptionManagerIdentifier.Config.Due.Database.DataSource = databaseDue.DataSource;
                // The cloud answers the clone request with an error envelope instead of options.
                cloud.Risposte["/api/VelroVelCloudPorting/TabOpzioniClonaUtente"] = "{\"result_code\":\"ErroreGenerico\",\"error_message\":\"Opzioni non disponibili\"}";
                var inizializzazione = cloud.Inizializzazione;
                inizializzazione.OptionManagerIdentifier = cloud.OptionManagerIdentifier;
                inizializzazione._bootstrapPortingUploadRestService = new BootstrapPortingUploadRestService(cloud.OptionManagerIdentifier);

                // The clone must fail on the cloud error after the local user lookup has run, and
                // before any local options are deleted.
                Assert.ThrowsAny<Exception>(() => inizializzazione.ClonaUtente(new TabOpzioniChangeTrackingInputObject { UtenteIdScrittura = 30, AziendaLetturaId = 1, UtenteIdLettura = 31 }));

                Assert.Contains(databaseDue.Comandi, x => x.Contains("FROM tabUtenti WHERE IdCloud"));
                Assert.DoesNotContain(databaseDue.Comandi, x => x.Contains("DELETE"));
            }
        }
    }
}
