/*
 * Runs one upload pass from a static entry point. It sets up logging, routes the service's log
 * events to the base class's double-log writers, prints a banner, initializes the service for
 * upload and then picks an upload runner by the configured porting type. When the runner returns,
 * the sync is marked as successful. Any exception lands in one catch. If the message carries a
 * UserDisabled error, the catch removes the scheduler task, switches scheduling off in the config
 * and ends other copies of this executable. Then, for every failure, it clears the bootstrapping
 * flag, saves the last processed change-tracking versions as JSON and passes the exception to
 * GestioneErrore.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config;
using System;
using System.Diagnostics;
using System.Text;

namespace VelroVel.Cloud.Porting.RestClient
{
    public class StartPortingUpload : BaseOperationUpload
    {
        /// <summary>
        /// Static and created once, so every call to Execute works on the same service instance and
        /// sees whatever state earlier runs left on it.
        /// </summary>
        static InizializzazioneService InizializzazioneServiceInstance { get; set; } = new InizializzazioneService();

        public static void Execute()
        {
            try
            {
                InizializzazioneServiceInstance.InizializzaLog4Net(null);
                // Each handler is removed before it is added because the instance is static and
                // Execute may run again. Removing a handler that is not attached does nothing, so
                // each event keeps exactly one subscription. Without this, every message would be
                // logged once per earlier run.
                InizializzazioneServiceInstance.WriteLogInfo -= InizializzazioneServiceOnWriteLogInfo;
                InizializzazioneServiceInstance.WriteLogInfo += InizializzazioneServiceOnWriteLogInfo;
                InizializzazioneServiceInstance.WriteLogError -= InizializzazioneServiceOnWriteLogError;
                InizializzazioneServiceInstance.WriteLogError += InizializzazioneServiceOnWriteLogError;
                InizializzazioneServiceInstance.WriteLogInfoDoppio -= InizializzazioneServiceOnWriteLogInfoDoppio;
                InizializzazioneServiceInstance.WriteLogInfoDoppio += InizializzazioneServiceOnWriteLogInfoDoppio;

                // Code page 866 is set so the box-drawing characters in the banners can be written
                // to the console.
                Console.OutputEncoding = Encoding.GetEncoding(866);
                WriteDoubleLogInfo("");
                WriteDoubleLogInfo("┌───────────────┐");
                WriteDoubleLogInfo("│ INIZIO UPLOAD │");
                WriteDoubleLogInfo("└───────────────┘");

                // A false result ends Execute quietly: no upload, no SyncronizationSuccess, no
                // closing banner, and no catch, since nothing was thrown.
                if (!InizializzazioneServiceInstance.InizializzazioneUpload(false, "log4net.config"))
                    return;
                // Cleared only once initialization has succeeded.
                InizializzazioneServiceInstance.IsProgramRestarted = false;

                WriteDoubleLogInfo("┌──────────────────┐");
                // The text is padded to 19 characters and the closing bar makes 20, the width of
                // the borders. For example, "│ AllTables" is 11 characters, gets 8 spaces, then
                // the bar.
                WriteDoubleLogInfo($"│ {InizializzazioneServiceInstance.CloudPortingType}".PadRight(19) + "│");
                WriteDoubleLogInfo("└──────────────────┘");

                // ChangeTracking, AllTables and AllTablesJson all run ChangeTrackingUpload with
                // the type passed through, so they differ only inside it. The two SQL types run
                // AllTablesSql. Any other value matches no case and goes straight to
                // SyncronizationSuccess.
                switch (InizializzazioneServiceInstance.CloudPortingType)
                {
                    //Completo, Eliminazioni  
                    case CloudPortingType.ChangeTracking:
                        new ChangeTrackingUpload(InizializzazioneServiceInstance,
                                InizializzazioneServiceInstance.OptionManagerIdentifier,
                                InizializzazioneServiceInstance.CloudPortingType)
                            .Execute();
                        break;
                    //Raccolte Dati, Tabelle Storiche
                    case CloudPortingType.AllTablesSql:
                    case CloudPortingType.AllTablesSqlUpdate:

                        // Value throws if GruppoAbilitativoId is null, and that exception goes to
                        // the catch. The DTO is stored on OptionManagerIdentifier because
                        // AllTablesSql is given only that identifier.
                        var gruppoAbilitativo = InizializzazioneServiceInstance._bootstrapPortingUploadRestService
                            .GruppoAbilitativoDto(InizializzazioneServiceInstance.GruppoAbilitativoId.Value);
                        InizializzazioneServiceInstance.OptionManagerIdentifier.GruppoAbilitativoDto = gruppoAbilitativo;

                        new AllTablesSql(InizializzazioneServiceInstance.OptionManagerIdentifier)
                            .Execute(InizializzazioneServiceInstance.CloudPortingType); //Tabelle Storiche Easy
                        break;
                    //Tabelle Unbound
                    case CloudPortingType.AllTables:
                        new ChangeTrackingUpload(InizializzazioneServiceInstance,
                                InizializzazioneServiceInstance.OptionManagerIdentifier,
                                InizializzazioneServiceInstance.CloudPortingType)
                            .Execute();
                        break;
                    //da DataStore a DatiSnapshot
                    case CloudPortingType.AllTablesJson:
                        new ChangeTrackingUpload(InizializzazioneServiceInstance,
                                InizializzazioneServiceInstance.OptionManagerIdentifier,
                                InizializzazioneServiceInstance.CloudPortingType)
                            .Execute();
                        break;
                }

                // Reached only when the selected runner returned without throwing.
                InizializzazioneServiceInstance.SyncronizationSuccess();

                WriteDoubleLogInfo("┌─────────────┐");
                WriteDoubleLogInfo("│ FINE UPLOAD │");
                WriteDoubleLogInfo("└─────────────┘");
                WriteDoubleLogInfo("");
            }
            catch (Exception ex)
            {
                //Quando si disabilita un user do backend
                if (ex.Message.Contains($"\"error\":\"UserDisabled\""))
                {
                    //Se l'utente viene disabilitato dal back, elimino shcedulatore e disabilito 

                    InizializzazioneServiceInstance?.RemoveTaskScheduler();
                    // The in-memory config is changed first and then handed to
                    // ConfigReader.Writer, so the disabled scheduling is written out, not just
                    // held in this process.
                    InizializzazioneServiceInstance.OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration
                        .AddToWindowsScheduler = false;
                    ConfigReader.Writer(InizializzazioneServiceInstance.OptionManagerIdentifier?.Config);

                    //Chiudo TUTTI questi dannati processi che si aprono da soli
                    Process currentProcess = Process.GetCurrentProcess();
                    // Processes are matched by name and then narrowed to the same executable path
                    // with a different Id, so this process and same-named programs elsewhere are
                    // left alone.
                    foreach (Process otherProcess in Process.GetProcessesByName(currentProcess.ProcessName))
                    {
                        string otherProcessPath;
                        try
                        {
                            // MainModule throws Win32Exception for processes this one cannot
                            // inspect, and those are skipped.
                            otherProcessPath = otherProcess.MainModule.FileName;
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                            // Can't access this one - continue on to the next one
                            continue;
                        }

                        if (otherProcess.Id != currentProcess.Id &&
                            currentProcess.MainModule.FileName == otherProcessPath)
                        {
                            // CloseMainWindow returns true only when a close message could be sent
                            // to a main window. In that case the code waits up to 10 seconds
                            // (10000 ms). Anything still running after that, or that has no
                            // window, is killed.
                            if (otherProcess.CloseMainWindow())
                            {
                                otherProcess.WaitForExit((int)TimeSpan.FromSeconds(10).TotalMilliseconds);
                            }

                            if (!otherProcess.HasExited)
                            {
                                otherProcess.Kill();
                            }
                        }
                    }
                }

                // Runs for every exception, not only UserDisabled.
                CommonContext.IsBootstrapping = false;

                // Salva l'ultima versione su Option per "ChangeTracking" su DB locale.
                var versioniElaborateJson = Newtonsoft.Json.JsonConvert.SerializeObject(
                    InizializzazioneServiceInstance.OptionManagerIdentifier.ChangeTrackingUploadEntitaLastProcessedVersions,
                    Newtonsoft.Json.Formatting.Indented);
                // The option service is built from the identifier only when none is set yet, so
                // the versions can still be stored.
                if (InizializzazioneServiceInstance.OptionManagerService == null)
                {
                    InizializzazioneServiceInstance.OptionManagerService =
                        new Services.Base.OptionManagerService(InizializzazioneServiceInstance.OptionManagerIdentifier);
                }

                // Records the versions reached before the failure; this happens before the error
                // is passed on.
                InizializzazioneServiceInstance.OptionManagerService.CHANGE_TRACKING_UPLOAD_ENTITA_LAST_PROCESSED_VERSIONS
                    .SetDbValue(versioniElaborateJson, null);

                // Handled last. Execute does not rethrow, so the caller sees a normal return
                // unless GestioneErrore itself throws.
                InizializzazioneServiceInstance.GestioneErrore(ex);
            }
        }

        /// <summary>
        /// Only Item1 is forwarded, and a null tuple gives a null message; the bool is ignored.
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
