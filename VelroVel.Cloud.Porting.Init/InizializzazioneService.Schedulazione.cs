/*
 * Keeps a Windows Task Scheduler entry for this program in line with the local configuration, and
 * runs a one-time SQL pass over the VAT-rate table guarded by a stored option flag.
 * AddTaskScheduler first applies any scheduler interval sent by the server to the local config,
 * then either deletes the named task or registers it to relaunch the entry assembly at a fixed
 * repeat interval. The IsSchedulated flag limits that work to once until a new server interval
 * resets it. RefreshdatiStorici runs its SQL only while its option is false, then sets the option
 * to true.
 */
using VelroVel.Cloud.Core.Entities.CloudPorting;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        public void AddTaskScheduler()
        {
            if (IsCom == true)
                return;
            // A server-sent interval is saved to the local config and written out, then null is
            // sent back through the upload or download REST service, chosen by IsUpload;
            // IsSchedulated is cleared so the task is registered again with the new value.
            if (_cloudPortingActionResponse.WindowsSchedulerIntervalMinutes.HasValue)
            {
                IsSchedulated = false;
                OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.WindowsSchedulerIntervalMinutes = _cloudPortingActionResponse.WindowsSchedulerIntervalMinutes.Value; //aggiorno in locale
                ConfigReader.Writer(OptionManagerIdentifier?.Config);
                if (IsUpload == true)
                    _bootstrapPortingUploadRestService.UpdateWindowsSchedulerIntervalMinutes(null);
                else
                    _bootstrapPortingDownloadRestService.UpdateWindowsSchedulerIntervalMinutes(null);
            }
            string nomeOperazioneSchedulata = OptionManagerIdentifier?.Config?.VelroVelCloudPorting.Configuration.NomeOperazioneSchedulata;
            if (!string.IsNullOrEmpty(nomeOperazioneSchedulata))
                NomeOperazioneSchedulata = nomeOperazioneSchedulata;
            // A missing config counts as true, so by default the program adds itself to the
            // scheduler.
            var isTaskScheduler = OptionManagerIdentifier?.Config?.VelroVelCloudPorting.Configuration.AddToWindowsScheduler ?? true;
            OnWriteLogInfo(new Tuple<string, bool>($"AddToWindowsScheduler: {isTaskScheduler}", AbilitaDownloadMassivo));
            // Once scheduling or removal has been done, later calls stop here unless a new server
            // interval has reset the flag.
            if (IsSchedulated)
                return;
            
            // Scheduling turned off: any task already under the name is deleted, and the flag is
            // set so the check is not repeated.
            if (isTaskScheduler == false)
            {
                using (Microsoft.Win32.TaskScheduler.TaskService ts = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                    if (ts.AllTasks.Any(x => x.Name == NomeOperazioneSchedulata) == true)
                    {
                        ts.RootFolder.DeleteTask(NomeOperazioneSchedulata);
                    }
                }
                IsSchedulated = true;
                return;
            }

            OnWriteLogInfo(new Tuple<string, bool>($"", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"┌──────────────────────────┐", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"│ SCHEDULAZIONE DI WINDOWS │", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"└──────────────────────────┘", AbilitaDownloadMassivo));
            // Falls back to 5 minutes when the config is missing, giving a repeat interval of 5
            // minutes.
            int windowsSchedulerIntervalMinutes = OptionManagerIdentifier?.Config?.VelroVelCloudPorting.Configuration.WindowsSchedulerIntervalMinutes ?? 5;
            OnWriteLogInfo(new Tuple<string, bool>($"WindowsSchedulerIntervalMinutes: {windowsSchedulerIntervalMinutes}", AbilitaDownloadMassivo));

            using (Microsoft.Win32.TaskScheduler.TaskService ts = new Microsoft.Win32.TaskScheduler.TaskService())
            {
                // When this option is true and a task with the name already exists in the root
                // folder, it is kept as is; otherwise the definition below is registered under the
                // name.
                var seEsisteNonRischedulareOperazioneSchedulata = OptionManagerIdentifier?.Config?.VelroVelCloudPorting.Configuration.SeEsisteNonRischedulareOperazioneSchedulata ?? false;
                if (seEsisteNonRischedulareOperazioneSchedulata == true && ts.RootFolder.AllTasks.Any(t => t.Name == NomeOperazioneSchedulata) == true)
                {
                    IsSchedulated = true;
                    return;
                }
                // The task launches the same executable that is running now, with no arguments.
                var path = Assembly.GetEntryAssembly().Location;
                using (var td = ts.NewTask())
                {
                    td.Principal.RunLevel = Microsoft.Win32.TaskScheduler.TaskRunLevel.Highest;
                    // S4U lets the task run whether or not the user is logged on, without storing
                    // a password.
                    td.Principal.LogonType = Microsoft.Win32.TaskScheduler.TaskLogonType.S4U;
                    td.Settings.Hidden = true;
                    Microsoft.Win32.TaskScheduler.TimeTrigger timeTrigger = new Microsoft.Win32.TaskScheduler.TimeTrigger();
                    // With the interval read above, for example 5, the trigger repeats the launch
                    // every 5 minutes.
                    timeTrigger.Repetition.Interval = TimeSpan.FromMinutes(windowsSchedulerIntervalMinutes);
                    td.Triggers.Add(timeTrigger);
                    td.Actions.Add(new Microsoft.Win32.TaskScheduler.ExecAction(path));
                    ts.RootFolder.RegisterTaskDefinition(NomeOperazioneSchedulata, td);
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>($"Il programma è stato schedulato con il nome '{NomeOperazioneSchedulata}', nella pianificazione di Windows.", AbilitaDownloadMassivo));
            IsSchedulated = true;
        }
        public void RefreshdatiStorici()
        {
            // Runs only when the option exists and is exactly false; a missing option compares as
            // null and skips the pass.
            if (OptionManagerService?.DUEBITCLOUDPORTING_REFRESHEDALIQUOTE?.OptionValue == false)
            {
                OnWriteLogInfo(new Tuple<string, bool>($"DUEBITCLOUDPORTING_REFRESHEDALIQUOTE -> START", AbilitaDownloadMassivo));
                using (var connection = new SqlConnection(new BaseDALService(OptionManagerIdentifier).ConnectionString))
                {
                    connection.Open();
                    using (var cmd = connection.CreateCommand())
                    {
                        // 900 seconds, that is 15 minutes, allowed for the row-by-row pass over
                        // the whole table.
                        cmd.CommandTimeout = 900;
                        // The STATIC cursor works on a snapshot of the codes, and each row is
                        // updated setting Codice to its own value, so no data changes.
                        cmd.CommandText = $@" 
                                                DECLARE @Codice NVARCHAR(max)

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select Codice from tabAliquoteIva 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @Codice

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update tabAliquoteIva set Codice = Codice where Codice = @Codice
                                                    FETCH NEXT FROM db_cursor INTO @Codice
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                        cmd.CommandType = CommandType.Text;
                        cmd.ExecuteNonQuery();
                    }
                }
                // Set only after the SQL succeeds; if it throws, the flag stays false and the pass
                // runs again on the next call.
                OptionManagerService.DUEBITCLOUDPORTING_REFRESHEDALIQUOTE.SetDbValue(true);
                OnWriteLogInfo(new Tuple<string, bool>($"DUEBITCLOUDPORTING_REFRESHEDALIQUOTE -> STOP", AbilitaDownloadMassivo));
            }
        }
    }
}
