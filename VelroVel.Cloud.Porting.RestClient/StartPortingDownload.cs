/*
 * Runs one download pass: it hooks the initialization service's log events to the double log and
 * prints a start banner. It then initializes the download from log4net.config, applies the cloud
 * changes through ChangeTrackingDownload, records the successful sync and prints an end banner.
 * The service instance is static and shared by every pass, so its event subscriptions outlive each
 * call.
 */
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using System;
using System.Text;

namespace VelroVel.Cloud.Porting.RestClient
{
    /// <summary>
    /// L'avvio del download, come quello dell'upload: il log dell'operazione, l'inizializzazione del download e le
    /// modifiche del cloud scaricate nel database DUE; un errore passa da GestioneErrore.
    /// </summary>
    public class StartPortingDownload : BaseOperationDownload
    {
        static InizializzazioneService InizializzazioneServiceInstance { get; set; } = new InizializzazioneService();

        public static void Execute()
        {
            try
            {
                InizializzazioneServiceInstance.InizializzaLog4Net(null);
                // Removing before adding keeps one subscription per handler; Execute runs again on
                // the same static instance, and without the -= every pass would add a copy and
                // repeat each log line.
                InizializzazioneServiceInstance.WriteLogInfo -= InizializzazioneServiceOnWriteLogInfo;
                InizializzazioneServiceInstance.WriteLogInfo += InizializzazioneServiceOnWriteLogInfo;
                InizializzazioneServiceInstance.WriteLogError -= InizializzazioneServiceOnWriteLogError;
                InizializzazioneServiceInstance.WriteLogError += InizializzazioneServiceOnWriteLogError;
                InizializzazioneServiceInstance.WriteLogInfoDoppio -= InizializzazioneServiceOnWriteLogInfoDoppio;
                InizializzazioneServiceInstance.WriteLogInfoDoppio += InizializzazioneServiceOnWriteLogInfoDoppio;

                // The banners use box-drawing characters, so the console encoding is set before
                // the first of them is written.
                Console.OutputEncoding = Encoding.GetEncoding(866);
                WriteDoubleLogInfo("");
                WriteDoubleLogInfo("┌─────────────────┐");
                WriteDoubleLogInfo("│ INIZIO DOWNLOAD │");
                WriteDoubleLogInfo("└─────────────────┘");

                // A failed initialization ends the pass quietly: nothing is downloaded and
                // SyncronizationSuccess is not called.
                if (!InizializzazioneServiceInstance.InizializzazioneDownload(false, "log4net.config"))
                    return;
                InizializzazioneServiceInstance.IsProgramRestarted = false;

                new ChangeTrackingDownload(InizializzazioneServiceInstance.OptionManagerIdentifier,
                        InizializzazioneServiceInstance._bootstrapPortingDownloadRestService)
                    .Execute();

                // Reached only when the whole change download finished without throwing.
                InizializzazioneServiceInstance.SyncronizationSuccess();

                WriteDoubleLogInfo("┌───────────────┐");
                WriteDoubleLogInfo("│ FINE DOWNLOAD │");
                WriteDoubleLogInfo("└───────────────┘");
                WriteDoubleLogInfo("");
            }
            catch (Exception ex)
            {
                // The bootstrapping flag is cleared before GestioneErrore handles the exception.
                CommonContext.IsBootstrapping = false;
                InizializzazioneServiceInstance.GestioneErrore(ex);
            }
        }

        /// <summary>
        /// The handlers forward only the parts the double log takes and drop the bool items; a null
        /// tuple gives null arguments.
        /// </summary>
        private static void
            InizializzazioneServiceOnWriteLogInfo(object sender,
                Tuple<string, bool> message) => WriteDoubleLogInfo(message?.Item1);

        private static void
            InizializzazioneServiceOnWriteLogError(object sender,
                Tuple<string, bool, Exception> message) => WriteDoubleLogError(message?.Item1, message?.Item3);

        private static void
            InizializzazioneServiceOnWriteLogInfoDoppio(object sender,
                Tuple<string, string, bool> message) => WriteDoubleLogInfo(message?.Item1, message?.Item2);
    }
}
