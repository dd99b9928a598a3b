/*
 * Runs one document upload pass with the same steps as the main upload. It sets up logging and
 * event wiring, prints a banner, initializes the service for documents, runs
 * ChangeTrackingUploadDocumenti with the ChangeTrackingDocumenti type and marks the sync as
 * successful. There is no switch on a porting type. Every exception clears the bootstrapping flag,
 * stores the last processed versions as JSON in a documents-specific option and goes to
 * GestioneErrore. The catch has no UserDisabled branch.
 */
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using System;
using System.Text;

namespace VelroVel.Cloud.Porting.RestClient
{
    public class StartPortingUploadDocumenti : BaseOperationUploadDocumenti
    {
        /// <summary>
        /// This instance is separate from the one in StartPortingUpload, so the two entry points
        /// share no service state.
        /// </summary>
        static InizializzazioneService InizializzazioneServiceInstance { get; set; } = new InizializzazioneService();

        public static void Execute()
        {
            try
            {
                InizializzazioneServiceInstance.InizializzaLog4Net(null);
                // Unsubscribing first keeps one handler per event across repeated runs on this
                // static instance.
                InizializzazioneServiceInstance.WriteLogInfo -= InizializzazioneServiceOnWriteLogInfo;
                InizializzazioneServiceInstance.WriteLogInfo += InizializzazioneServiceOnWriteLogInfo;
                InizializzazioneServiceInstance.WriteLogError -= InizializzazioneServiceOnWriteLogError;
                InizializzazioneServiceInstance.WriteLogError += InizializzazioneServiceOnWriteLogError;
                InizializzazioneServiceInstance.WriteLogInfoDoppio -= InizializzazioneServiceOnWriteLogInfoDoppio;
                InizializzazioneServiceInstance.WriteLogInfoDoppio += InizializzazioneServiceOnWriteLogInfoDoppio;

                Console.OutputEncoding = Encoding.GetEncoding(866);
                WriteDoubleLogInfo("");
                WriteDoubleLogInfo("┌─────────────────────────┐");
                WriteDoubleLogInfo("│ INIZIO UPLOAD DOCUMENTI │");
                WriteDoubleLogInfo("└─────────────────────────┘");

                // A false result returns without uploading or marking success, and no error
                // handling runs.
                if (!InizializzazioneServiceInstance.InizializzazioneUploadDocumenti(false, "log4net.config"))
                    return;
                InizializzazioneServiceInstance.IsProgramRestarted = false;

                // The porting type is fixed here rather than read from the configuration.
                new ChangeTrackingUploadDocumenti(InizializzazioneServiceInstance, InizializzazioneServiceInstance.OptionManagerIdentifier,
                        Core.FwkEnumeratori.CloudPortingType.ChangeTrackingDocumenti)
                    .Execute();

                InizializzazioneServiceInstance.SyncronizationSuccess();

                WriteDoubleLogInfo("┌───────────────────────┐");
                WriteDoubleLogInfo("│ FINE UPLOAD DOCUMENTI │");
                WriteDoubleLogInfo("└───────────────────────┘");
                WriteDoubleLogInfo("");
            }
            catch (Exception ex)
            {
                // Any exception, from initialization or from the upload, takes this path.
                CommonContext.IsBootstrapping = false;

                // Salva l'ultima versione su Option per "ChangeTracking" su DB locale.
                var versioniElaborateJson = Newtonsoft.Json.JsonConvert.SerializeObject(
                    InizializzazioneServiceInstance.OptionManagerIdentifier.ChangeTrackingUploadEntitaLastProcessedVersions,
                    Newtonsoft.Json.Formatting.Indented);
                // The option service is created on demand when none is set, so saving the versions
                // does not depend on how far initialization got.
                if (InizializzazioneServiceInstance.OptionManagerService == null)
                {
                    InizializzazioneServiceInstance.OptionManagerService =
                        new Services.Base.OptionManagerService(InizializzazioneServiceInstance.OptionManagerIdentifier);
                }

                // Writes to the documents option, not the one used by the main upload.
                InizializzazioneServiceInstance.OptionManagerService
                    .CHANGE_TRACKING_UPLOADDOCUMENTI_ENTITA_LAST_PROCESSED_VERSIONS
                    .SetDbValue(versioniElaborateJson, null);

                InizializzazioneServiceInstance.GestioneErrore(ex);
            }
        }

        /// <summary>
        /// Only Item1 is forwarded, and a null tuple gives a null message.
        /// </summary>
        private static void
            InizializzazioneServiceOnWriteLogInfo(object sender,
                Tuple<string, bool> message) => WriteDoubleLogInfo(message?.Item1);

        /// <summary>
        /// Forwards the text and the exception; the bool is ignored.
        /// </summary>
        private static void
            InizializzazioneServiceOnWriteLogError(object sender,
                Tuple<string, bool, Exception> message) => WriteDoubleLogError(message?.Item1, message?.Item3);

        /// <summary>
        /// Both strings are forwarded; the bool is ignored.
        /// </summary>
        private static void
            InizializzazioneServiceOnWriteLogInfoDoppio(object sender,
                Tuple<string, string, bool> message) => WriteDoubleLogInfo(message?.Item1, message?.Item2);
    }
}
