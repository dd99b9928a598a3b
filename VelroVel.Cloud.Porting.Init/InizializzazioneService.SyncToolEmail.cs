/*
 * Runs a set of SQL scripts on a remote sync server through its SOAP web service, checks the
 * installed core component versions, and sends e-mail alerts with the tail of the run log.
 * ExecuteScriptSuSyncTool is the entry point: it decides whether a run is due, then calls
 * GetSynctoolAccessInfo, SetEndpointAddressSuAppConfig and RunUpgradeSuSynctool in that order.
 * Access data comes from the newest backup .config file, is written into this program's own
 * .config, and is then used to zip, version-stamp and upload the scripts.
 * CommonContext.IsExecutingScriptSuSynctool and IsRunningSynctoolScript are shared flags that mark
 * a run in progress. SendEmailWithLog joins RecuperaLog and SendEmail; on failure, both record the
 * error on the upload, document-upload or download service before rethrowing.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using VelroVel.Cloud.Core.Exception;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Init.VelroVelSyncToolWS;
using VelroVel.Cloud.Porting.Init.WebService;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.ORM;
using log4net.Core;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Security.Principal;
using System.Security.Permissions;
using System.Web.Services.Protocols;
using System.Xml;
using System.Data;
using System.ServiceModel;
using System.Text;
using System.Web.Services;
using System.Configuration;

namespace VelroVel.Cloud.Porting.Init
{
    /// <summary>
    /// Classe di inizializzazione del servizio.
    /// </summary>
    public partial class InizializzazioneService
    {
        /// <summary>
        /// Returns false only when another thread already holds the running flag; every other
        /// completed path returns true, and the configured-schema case throws. A pending restart
        /// request from the server, or an unfinished earlier run, forces execution even when
        /// configuration would skip it.
        /// </summary>
        private bool ExecuteScriptSuSyncTool(bool isAbilitaDownload)
        {
            if (CommonContext.IsExecutingScriptSuSynctool)
            {
                // Clearing IsProgramRestarted here means a later CheckDueCoreVersion call in the
                // same state returns at once, and a non-restart call of this method stops at the
                // IsProgramRestarted check.
                OnWriteLogInfo(new Tuple<string, bool>("Non eseguo gli script sul Synctool perchè lo sta già facendo un altro thread.", AbilitaDownloadMassivo));
                IsProgramRestarted = false;
                return false;
            }

            // This flag is the guard against concurrent runs. Every early return and the
            // configured throw reset it first; an exception from the steps below reaches the
            // caller's GestioneErrore, which resets every shared guard.
            CommonContext.IsExecutingScriptSuSynctool = true;

            // True when the last server response asks for the scripts to be run again, or when
            // IsRunningSynctoolScript is still set. That flag is set before the upload and cleared
            // only after a successful run below, so a run that stopped midway counts as a restart.
            bool isRiavvio = (_cloudPortingActionResponse?.RunScriptSuSynctool ?? false) || IsRunningSynctoolScript;

            if (!isRiavvio) // Se _cloudPortingActionResponse.RunScriptSuSynctool = true -> Sto riesecuendo il comando e NON devo controllare la configurazione.
            {
                // A null setting counts as disabled, so the scripts run by configuration only when
                // it is explicitly true.
                if (!(OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.AbilitaLancioScriptSuSynctool ?? false))
                {
                    OnWriteLogInfo(new Tuple<string, bool>("Config: AbilitaLancioScriptSuSynctool -> false", AbilitaDownloadMassivo));
                    OnWriteLogInfo(new Tuple<string, bool>("NON lancio gli SCRIPT sul SYNCTOOL.", AbilitaDownloadMassivo));
                    CommonContext.IsExecutingScriptSuSynctool = false;
                    return true;
                }

                // Outside a restart, the scripts run only after a program restart; otherwise the
                // method exits as a successful no-op.
                if (!IsProgramRestarted)
                {
                    OnWriteLogInfo(new Tuple<string, bool>("Non lancio script su Synctool.", AbilitaDownloadMassivo));
                    CommonContext.IsExecutingScriptSuSynctool = false;
                    return true;
                }
            }

            // A missing core directory is treated as "not installed" and ends the run
            // successfully, because there is no server to send scripts to.
            if (!Directory.Exists(GetDueCoreDirectoryPath()))
            {
                OnWriteLogInfo(new Tuple<string, bool>("SYNCTOOL non installato. Nessun problema.", AbilitaDownloadMassivo));

                //Se sono qui, vuol dire che non sono neanche riuscito a trovare il path del SYNCTOOL. In questo caso metto a false il campo che indicava di dover ripartire con _bootstrapPortingUploadRestService
                if (isRiavvio) // Sono in un riavvio.
                {
                    // Passing null clears the pending restart request on whichever service matches
                    // the current direction, so the server stops asking for a rerun that can never
                    // happen on this machine.
                    if (IsUpload)
                        _bootstrapPortingUploadRestService.UpdateRunScriptSuSynctool(null);
                    else
                        _bootstrapPortingDownloadRestService.UpdateRunScriptSuSynctool(null);
                }

                CommonContext.IsExecutingScriptSuSynctool = false;
                return true;
            }


            // Only download runs check the exclusion schema, and only for restaurant databases; a
            // null OptionManagerIdentifier counts as not restaurant.
            if (isAbilitaDownload)
            {
                // The flag is reset before throwing. Otherwise the guard at the top would block
                // every later run with "already running".
                if ((OptionManagerIdentifier?.IsRistorazioneDb ?? false) && !HasSchemaEsclusioneRibaltamentoPietanze())
                {
                    OnWriteLogInfo(new Tuple<string, bool>("Lo schema di esclusione \"Ristorazione con ribaltamento pietanze CLIENT\" DEVE essere attivo per il corretto funzionamento del CT DOWN nel caso di Ristorazione. SOLUZIONE: update due_sync.SyncToolHooksExclusionsSchemas set IsExcluded = 1 where Name like '%Ristorazione con ribaltamento pietanze CLIENT%' ", AbilitaDownloadMassivo));
                    CommonContext.IsExecutingScriptSuSynctool = false;
                    throw new FwkException("ErroreGenerico", "Lo schema di esclusione \"Ristorazione con ribaltamento pietanze CLIENT\" DEVE essere attivo per il corretto funzionamento del CT DOWN nel caso di Ristorazione. SOLUZIONE: update due_sync.SyncToolHooksExclusionsSchemas set IsExcluded = 1 where Name like '%Ristorazione con ribaltamento pietanze CLIENT%' ");
                }
            }

            // Set before any remote step, so a failure from here on leaves it true and makes the
            // next call behave as a restart.
            IsRunningSynctoolScript = true;

            OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>(@"
███████╗██╗   ██╗███╗   ██╗ ██████╗████████╗ ██████╗  ██████╗ ██╗     
██╔════╝╚██╗ ██╔╝████╗  ██║██╔════╝╚══██╔══╝██╔═══██╗██╔═══██╗██║     
███████╗ ╚████╔╝ ██╔██╗ ██║██║        ██║   ██║   ██║██║   ██║██║     
╚════██║  ╚██╔╝  ██║╚██╗██║██║        ██║   ██║   ██║██║   ██║██║     
███████║   ██║   ██║ ╚████║╚██████╗   ██║   ╚██████╔╝╚██████╔╝███████╗
╚══════╝   ╚═╝   ╚═╝  ╚═══╝ ╚═════╝   ╚═╝    ╚═════╝  ╚═════╝ ╚══════╝
                                                                      
", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("Lancio script su Synctool.", AbilitaDownloadMassivo));

            // The order matters: the endpoint read from the backup configuration is written to the
            // .config before the SOAP client is created in RunUpgradeSuSynctool.
            var synctoolAccessInfo = GetSynctoolAccessInfo();
            SetEndpointAddressSuAppConfig(synctoolAccessInfo);
            RunUpgradeSuSynctool(synctoolAccessInfo);

            // Clears the server's restart request only after the upload succeeded; if an exception
            // occurs earlier, the request stays set and the scripts are retried.
            if (isRiavvio) // Sono in un riavvio.
            {
                if (IsUpload)
                    _bootstrapPortingUploadRestService.UpdateRunScriptSuSynctool(null);
                else
                    _bootstrapPortingDownloadRestService.UpdateRunScriptSuSynctool(null);
            }

            IsRunningSynctoolScript = false;
            CommonContext.IsExecutingScriptSuSynctool = false;
            return true;
        }

        /// <summary>
        /// Prende gli script dalla cartella VelroVel.Cloud.Porting/Core/Scripts. Li raccoglie in un file Zip e li lancia tramite il webservice di Synctool.
        /// </summary>
        private void RunUpgradeSuSynctool(WebServiceObject webServiceObject)
        {
            //Credenziali di default
            var username = "<SYNCTOOL_USERNAME>";
            var password = "<SYNCTOOL_PASSWORD>";

            // Every path below is relative to PathDll: Scripts is the source, SyncToolUploadScript
            // is the staging tree, and Temp holds the zip.
            string dllDirectory = PathDll;
            string scriptDirectory = Path.Combine(dllDirectory, "Scripts");

            OnWriteLogInfo(new Tuple<string, bool>("Recupero lo script da lanciare su server SYNCTOOL: " + scriptDirectory + ".", AbilitaDownloadMassivo));

            if (!Directory.Exists(scriptDirectory))
            {
                throw new FwkException(nameof(FwkUserMessage.DirectoryNotFound), string.Format(FwkUserMessage.DirectoryNotFound, scriptDirectory));
            }

            // Exactly one file must match the pattern. Zero matches reach the FirstOrDefault check
            // and throw SyncToolScriptNotFound; two or more throw SyncToolToManyScript.
            var scriptFileList = Directory.GetFiles(scriptDirectory, "101_AggiungeIdCloud*.sql").ToList();

            if (scriptFileList.Count < 0)
            {
                throw new FwkException(nameof(FwkUserMessage.SyncToolScriptNotFound), string.Format(FwkUserMessage.SyncToolScriptNotFound, "101_AggiungeIdCloud*.sql"));
            }

            if (scriptFileList.Count > 1)
            {
                throw new FwkException(nameof(FwkUserMessage.SyncToolToManyScript), string.Format(FwkUserMessage.SyncToolToManyScript, scriptFileList.Count, "101_AggiungeIdCloud*.sql"));
            }

            // With an empty list, FirstOrDefault yields null, which is how the no-script case is
            // caught here.
            var aggiungeIdCloudScript = scriptFileList.FirstOrDefault();
            if (string.IsNullOrEmpty(aggiungeIdCloudScript))
            {
                throw new FwkException(nameof(FwkUserMessage.SyncToolScriptNotFound), string.Format(FwkUserMessage.SyncToolScriptNotFound, "101_AggiungeIdCloud*.sql"));
            }

            // Staged files go under Application/Startup inside the staging root, and that is the
            // folder layout the zip will contain.
            string sourceFilePath = Path.Combine(dllDirectory, "SyncToolUploadScript", "Application", "Startup");
            string sourceFolderPath = Path.Combine(dllDirectory, "SyncToolUploadScript");
            // CreateDirectory guarantees the folder exists, so Delete(true) never fails on a
            // missing folder; the result is an empty staging tree, and the File.Copy calls without
            // overwrite cannot collide with files left by an earlier run.
            Directory.CreateDirectory(sourceFolderPath).Delete(true);
            Directory.CreateDirectory(sourceFilePath);
            // The file keeps its original name, for example 101_AggiungeIdCloud_v2.sql stays as
            // is.
            File.Copy(aggiungeIdCloudScript, Path.Combine(sourceFilePath, Path.GetFileName(aggiungeIdCloudScript)));    // al postu di Path.GetFileName(aggiungeIdCloudScript) si poteva mettere: "101_AggiungeIdCloud.sql"

            //Aggiungo le applicazioni dal Download Classico.
            var sqlAppList = Directory.GetFiles(scriptDirectory, "*_SYNCTOOL_*").ToList();
            // Every file in Scripts whose name contains _SYNCTOOL_ is added next to the main
            // script. A file matching both patterns would be copied twice, and the second
            // File.Copy would throw IOException, so the two patterns must not overlap.
            if (sqlAppList.Any())
            {
                foreach (var sqlAppPath in sqlAppList)
                {
                    if (sqlAppPath != null)
                    {
                        File.Copy(sqlAppPath, Path.Combine(sourceFilePath, Path.GetFileName(sqlAppPath)));
                    }
                }
            }

            string tempDirectory = Path.Combine(dllDirectory, "Temp");

            // Same empty-then-recreate step as for staging, so Temp holds only the zip built by
            // this run.
            Directory.CreateDirectory(tempDirectory).Delete(true);

            Directory.CreateDirectory(tempDirectory);

            // Ticks make the name unique per run, even though the folder was just emptied.
            var serverZipFile = Path.Combine(tempDirectory, $"VelroVel.Cloud.Porting.RestClient.{DateTime.Now.Ticks}.zip");

            ZipFile.CreateFromDirectory(sourceFolderPath, serverZipFile);

            var file = File.ReadAllBytes(serverZipFile);

            // The version sent to the server is the sum of one packed number per row of
            // ComponentsVersions; with no rows, it stays 0.
            UInt64 newDbVersione = 0;

            using (var velroVelLegacyContext = GlobalSettings.GetVelroVelLegacyContext())
            {
                foreach (var dbVersion in velroVelLegacyContext.ComponentsVersions.Select(cv => cv.Version))
                {
                    // new Version throws on a string without at least major.minor, which aborts
                    // the run.
                    var version = new Version(dbVersion);

                    // Packs the version as major, then minor padded to 2 digits, build to 5 and
                    // revision to 5. Missing build or revision is -1 and is clamped to 0. Example:
                    // 19.6.7097 gives "19" + "06" + "07097" + "00000" = 19060709700000.
                    var stringRappresentation = version.Major.ToString() + version.Minor.ToString().PadLeft(2, '0') + Math.Max(0, version.Build).ToString().PadLeft(5, '0') + Math.Max(0, version.Revision).ToString().PadLeft(5, '0');

                    // UInt64.Parse throws OverflowException if the packed digits exceed the UInt64
                    // range; a very large major would do this.
                    var currVers = UInt64.Parse(stringRappresentation);

                    // Adding in the default unchecked context wraps around instead of throwing if
                    // the total passes UInt64.MaxValue.
                    newDbVersione += currVers;
                }
            }



            // The parameterless constructor is used, so the address written to the .config by
            // SetEndpointAddressSuAppConfig is not passed here directly.
            var service = new Due_SyncToolWSSoapClient();

            // The values read from configuration replace the defaults only when both username and
            // password are non-empty; one missing value keeps both defaults.
            if (!(String.IsNullOrEmpty(webServiceObject.Username) || string.IsNullOrEmpty(webServiceObject.Password)))
            {
                username = webServiceObject.Username;
                password = webServiceObject.Password;
            }

            OnWriteLogInfo(new Tuple<string, bool>("Provo login su webservices del Synctool.", AbilitaDownloadMassivo));

            // Login, then IsAuthenticated, then UpgradeServer: each step throws its own
            // FwkException with the endpoint name and address, so the log shows which stage
            // failed.
            if (!service.Login(username, password))
            {
                throw new FwkException(nameof(FwkUserMessage.SyncToolLoginFailed), string.Format(FwkUserMessage.SyncToolLoginFailed, $"EndpointName: {webServiceObject.EndpointName}, EndpointAddress: {webServiceObject.EndpointAddress}"));
            }

            OnWriteLogInfo(new Tuple<string, bool>("Verifico se sono autenticato su webservices del Synctool.", AbilitaDownloadMassivo));

            // A second check after Login, so a reported login success without a valid session
            // still stops before the upload.
            if (!service.IsAuthenticated())
            {
                throw new FwkException(nameof(FwkUserMessage.SyncToolAutenticationFailed), string.Format(FwkUserMessage.SyncToolAutenticationFailed, $"EndpointName: {webServiceObject.EndpointName}, EndpointAddress: {webServiceObject.EndpointAddress}"));
            }

            OnWriteLogInfo(new Tuple<string, bool>("Lancio gli script tramite i webservices del Synctool.", AbilitaDownloadMassivo));

            // Sends the whole zip as bytes together with the packed version sum as a string and
            // the fixed category SqlScripts.
            var response = service.UpgradeServer(file, newDbVersione.ToString(), "SqlScripts");

            // A failed response throws with the server's error title, message and extended
            // message, so ExecuteScriptSuSyncTool does not clear the restart request.
            if (!response.Success)
            {
                throw new FwkException(nameof(FwkUserMessage.SyncToolUpgradeServerFailed), string.Format(FwkUserMessage.SyncToolUpgradeServerFailed, webServiceObject.EndpointAddress, $"{response.Error.Title} {response.Error.Message} {response.Error.ExtendedMessage}"));
            }

            OnWriteLogInfo(new Tuple<string, bool>("LANCIATI CON SUCCESSO GLI SCRIPT SUL SYNCTOOL!!", AbilitaDownloadMassivo));
        }

        /// <summary>
        /// Edits this program's own .config as raw XML: it sets the security mode and the address
        /// of the endpoint whose name equals webServiceObject.EndpointName, then saves the file. It
        /// throws when the access data is incomplete or no matching endpoint exists.
        /// </summary>
        private void SetEndpointAddressSuAppConfig(WebServiceObject webServiceObject)
        {
            OnWriteLogInfo(new Tuple<string, bool>("+++ Impostazione del'endpoint sul file .config VelroVel.Cloud.Porting.RestClient.", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("L'endpoint indica l'url del Synctool a cui VelroVel.Cloud.Porting.RestClient si collega per lanciare lo script.", AbilitaDownloadMassivo));

            // An empty address means the backup configuration had no base-URI key, or no backup
            // file was found.
            if (string.IsNullOrEmpty(webServiceObject.EndpointName) || string.IsNullOrEmpty(webServiceObject.EndpointAddress))
            {
                throw new FwkException(nameof(FwkUserMessage.SyncToolEndpointNotFound), FwkUserMessage.SyncToolEndpointNotFound);
            }

            // ConfigurationUserLevel.None points at the executable's own .config file; the file is
            // then loaded as plain XML, not through the configuration API.
            System.Configuration.Configuration appConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var xmlDocAppConfig = new XmlDocument();
            xmlDocAppConfig.Load(appConfig.FilePath);

            bool isHttps = webServiceObject.EndpointAddress.StartsWith("https://");
            string securityMode = "None";
            if (isHttps) securityMode = "Transport";

            // Only the first security element in the document is changed, whatever binding it
            // belongs to; the break stops after one save.
            foreach (var item in xmlDocAppConfig.GetElementsByTagName("security"))
            {
                var xmlNodeCurrent = ((XmlNode)item);
                xmlNodeCurrent.Attributes["mode"].Value = securityMode;
                xmlDocAppConfig.Save(appConfig.FilePath);
                break;
            }

            // Endpoints without an address attribute are skipped, and the first one whose name
            // matches is updated and saved.
            foreach (XmlNode endpoint in xmlDocAppConfig.GetElementsByTagName("endpoint"))
            {
                XmlAttribute xmlAttributeCurrent = endpoint.Attributes["address"];
                if (xmlAttributeCurrent != null)
                {
                    if (endpoint.Attributes["name"].InnerText == webServiceObject.EndpointName)
                    {
                        xmlAttributeCurrent.Value = webServiceObject.EndpointAddress + "/Modules/SyncTool/WebServices/Due_SyncToolWS.asmx";
                        xmlDocAppConfig.Save(appConfig.FilePath);
                        return;
                    }
                }
            }

            // Reached only when no endpoint element has the expected name.
            throw new FwkException(nameof(FwkUserMessage.SyncToolEndpointNotSet), FwkUserMessage.SyncToolEndpointNotSet);
        }

        /// <summary>
        /// Recupera l'endpoint e il service uid del sistema Synctool. 
        /// Legge l'ultimo file .config nella cartella ConfigurationBackups del Synctool
        /// cercando in un particolare chiave del file.
        /// </summary>
        private WebServiceObject GetSynctoolAccessInfo()
        {
            // The returned object always carries the fixed endpoint name. Address, username and
            // password are filled only when a backup file holds the matching keys; otherwise they
            // stay unset, and SetEndpointAddressSuAppConfig then throws.
            OnWriteLogInfo(new Tuple<string, bool>("Synctool: recupero le informazioni di accesso dal file di configurazione del Synctool.", AbilitaDownloadMassivo));

            WebServiceObject result = new WebServiceObject() { EndpointName = "Due_SyncToolWSSoapEndpoint" };

            // The core path is wrapped in FileInfo only to reach its parent. For C:\App\Core,
            // Directory is C:\App, so the backups are searched in C:\App\ConfigurationBackups.
            var dueCoreDirectory = new FileInfo(GetDueCoreDirectoryPath());

            var configurationBackupDirectoryPath = Path.Combine(dueCoreDirectory.Directory.FullName, "ConfigurationBackups");

            var configurationsDirectory = new DirectoryInfo(configurationBackupDirectoryPath);

            OnWriteLogInfo(new Tuple<string, bool>($"Searching settings in folder {configurationsDirectory}", AbilitaDownloadMassivo));

            if (!configurationsDirectory.Exists)
            {
                throw new FwkException(nameof(FwkUserMessage.SyncToolConfigurationNotFound), string.Format(FwkUserMessage.SyncToolConfigurationNotFound, configurationBackupDirectoryPath));
            }

            // Sorting by file name in descending order and taking the first file is what picks the
            // "most recent" one. This holds only if backup names sort chronologically;
            // modification times are not consulted.
            var customizedSettingsFile = from dir in configurationsDirectory.GetFiles("*.config")
                                         orderby dir.Name descending
                                         select dir;

            // With no .config files the result is returned with only the endpoint name set.
            FileInfo customizedSettings = customizedSettingsFile.FirstOrDefault();

            if (customizedSettings != null)
            {
                OnWriteLogInfo(new Tuple<string, bool>($"Most recent settings file = {customizedSettings}", AbilitaDownloadMassivo));

                var customizedSettingsXml = new XmlDocument();
                customizedSettingsXml.Load(customizedSettings.FullName);

                // Takes the first child of userSettings, the per-settings-class section, and looks
                // for the DynamicSettings setting inside it.
                var elementDynamicSettings = (XmlElement)customizedSettingsXml.DocumentElement["userSettings"].ChildNodes[0];

                // The value of that setting is expected to wrap a single serialized property bag
                // element; any other shape leaves the result unfilled without error.
                var child = elementDynamicSettings.SelectSingleNode("setting[@name='DynamicSettings']/value");

                if (child != null && child.ChildNodes.Count == 1 && child.ChildNodes[0].Name == "NJC_XmlSerializablePropertyBag")
                {
                    // The same XmlDocument is reused: the property bag's inner XML is parsed as a
                    // new document whose root children are key/value entries.
                    customizedSettingsXml.LoadXml(child.ChildNodes[0].InnerXml);
                    var root = customizedSettingsXml.DocumentElement;

                    for (int i = 0; i < root.ChildNodes.Count; i++)
                    {
                        var item = root.ChildNodes[i];

                        // Each entry's key and value are child elements. SafeCastToString turns a
                        // missing element, which the indexer returns as null, into an empty
                        // string, so unknown or malformed entries fall to default.
                        switch (SafeCastToString(item["key"]))
                        {
                            case "Due_SyncTool_Due_SyncToolManager_ServiceBaseUri":
                                result.EndpointAddress = SafeCastToString(item["value"]);
                                OnWriteLogInfo(new Tuple<string, bool>("Recuperata impostazione synctool: " + "Due_SyncTool_Due_SyncToolManager_ServiceBaseUri" + " -> " + result.EndpointAddress, AbilitaDownloadMassivo));
                                break;
                            case "Due_SyncTool_Due_SyncToolManager_ServiceUid":
                                result.Username = SafeCastToString(item["value"]);
                                OnWriteLogInfo(new Tuple<string, bool>("Recuperata impostazione synctool: " + "Due_SyncTool_Due_SyncToolManager_ServiceUid" + " -> " + result.Username, AbilitaDownloadMassivo));
                                break;
                            case "Due_SyncTool_Due_SyncToolManager_ServicePwd":
                                result.Password = SafeCastToString(item["value"]);
                                // The password is stored but, unlike the other two keys, its value
                                // is not written to the log.
                                OnWriteLogInfo(new Tuple<string, bool>("Recuperata impostazione synctool: " + "Due_SyncTool_Due_SyncToolManager_ServicePwd", AbilitaDownloadMassivo));
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            // Keys that appear more than once keep the last value read.
            return result;
        }

        /// <summary>
        /// Converts any value to text and never returns null. null and DBNull become empty strings;
        /// bool, double and float use the en-US culture, so 1.5 gives "1.5" whatever the current
        /// culture is; XML nodes go through their own text rules.
        /// </summary>
        public static String SafeCastToString(Object test)
        {
            if (test == null) return string.Empty;

            // Checked before the type tests, so a database null yields "" and not DBNull's own
            // string form.
            if (test.Equals(DBNull.Value)) return string.Empty;

            if (test is String) return (String)test;

            if (test is Int32) return ((Int32)test).ToString();

            // Boolean ignores the culture argument and always gives "True" or "False".
            if (test is Boolean) return ((Boolean)test).ToString(new CultureInfo("en-US"));

            if (test is Char) return ((Char)test).ToString();
            // Tutti i XmlNode sono da trattare come testo
            if (test is XmlNode)
            {
                // Attribute and text nodes carry their text in Value; elements have a null Value
                // and fall through to their first child.
                if (((XmlNode)test).Value != null) return ((XmlNode)test).Value;

                // For <value>abc</value>, the first child is a text node, so the result is "abc".
                // A CDATA first child returns the raw CDATA content.
                if (((XmlNode)test).FirstChild != null)
                {
                    if (((XmlNode)test).FirstChild.NodeType == XmlNodeType.CDATA) return ((XmlNode)test).FirstChild.Value;

                    if (((XmlNode)test).FirstChild.NodeType == XmlNodeType.Text) return ((XmlNode)test).FirstChild.Value;
                }

                // Reached for elements whose first child is neither text nor CDATA, for example a
                // nested element; InnerText then joins all descendant text.
                if (((XmlNode)test).InnerText != null) return ((XmlNode)test).InnerText;

                if (((XmlNode)test).InnerXml != null) return ((XmlNode)test).InnerXml;

            }

            if (test is DateTime) return ((DateTime)test).ToString();


            if (test is TimeSpan)
            {
                return ((TimeSpan)test).ToString();
            }

            if (test is Enum)
            {
                return test.ToString();
            }

            // Culture-fixed so decimals always use a dot, for example 2.5 and not 2,5.
            if (test is Double) return ((Double)test).ToString(new CultureInfo("en-US"));

            if (test is float) return ((float)test).ToString(new CultureInfo("en-US"));

            // Any other type uses its own ToString, which depends on the current culture for types
            // such as decimal.
            return test.ToString();
        }

        /// <summary>
        /// Runs only after a program restart and only when the core directory exists. It sends an
        /// informational e-mail when the installed versions are below the minimum and never blocks
        /// the run.
        /// </summary>
        public void CheckDueCoreVersion()
        {
            if (!IsProgramRestarted) return;

            OnWriteLogInfo(new Tuple<string, bool>("CheckDueCoreVersion: INIZIO VERIFICA.", AbilitaDownloadMassivo));

            if (!Directory.Exists(GetDueCoreDirectoryPath())) return;

            bool hasToInstallDueSyncTools = false;
            // FileVersionInfo.GetVersionInfo throws FileNotFoundException if either file is
            // missing from the core directory.
            var dueCoreWpfExeInfo = FileVersionInfo.GetVersionInfo(Path.Combine(GetDueCoreDirectoryPath(), "DueCoreWpf.exe"));
            var dueDbUtilsDllInfo = FileVersionInfo.GetVersionInfo(Path.Combine(GetDueCoreDirectoryPath(), "Due_DbUtils.dll"));

            // The rule is: the executable is below 19.6, or it is exactly 19.6.x and the DLL is
            // below 15.12.7097. Example: exe 19.6 with DLL 15.12.7000 needs installing; exe 20.0
            // never does, whatever the DLL version.
            if (dueCoreWpfExeInfo.ProductMajorPart < 19) hasToInstallDueSyncTools = true;
            if (dueCoreWpfExeInfo.ProductMajorPart == 19 && dueCoreWpfExeInfo.ProductMinorPart < 6) hasToInstallDueSyncTools = true;
            if (dueCoreWpfExeInfo.ProductMajorPart == 19 && dueCoreWpfExeInfo.ProductMinorPart == 6)
            {
                if (dueDbUtilsDllInfo.ProductMajorPart < 15) hasToInstallDueSyncTools = true;
                if (dueDbUtilsDllInfo.ProductMajorPart == 15 && dueDbUtilsDllInfo.ProductMinorPart < 12) hasToInstallDueSyncTools = true;
                if (dueDbUtilsDllInfo.ProductMajorPart == 15 && dueDbUtilsDllInfo.ProductMinorPart == 12 && dueDbUtilsDllInfo.ProductBuildPart < 7097) hasToInstallDueSyncTools = true;
            }

            if (hasToInstallDueSyncTools)
            {
                OnWriteLogInfo(new Tuple<string, bool>("CheckDueCoreVersion: DUE.CORE Versione non corretta.", AbilitaDownloadMassivo));

                // Uses the info-email.html template, not the default error template. A send
                // failure propagates out of this method through SendEmailWithLog's rethrow.
                SendEmailWithLog("DUE.CORE Versione non corretta", $"DUE.CORE Versione non corretta. Versione installata del DUE.CORE <b>[DueCoreWpf.exe v.{dueCoreWpfExeInfo.ProductVersion}]</b>, <b>[Due_DbUtils.dll v.{dueDbUtilsDllInfo.ProductVersion}]</b>. Versione da installare almeno 20.", "info-email.html");

            }

            OnWriteLogInfo(new Tuple<string, bool>("CheckDueCoreVersion: FINE VERIFICA.", AbilitaDownloadMassivo));
        }

        /// <summary>
        /// Attaches the tail of the current log to the message. On failure it records the error on
        /// the service for the current mode and rethrows. Because SendEmail does the same before
        /// rethrowing, one send failure is recorded twice, the second time with only
        /// exception.Message.
        /// </summary>
        private void SendEmailWithLog(string oggetto, string messaggio, string nomeFileHtmlMessage = null)
        {
            try
            {
                var messageLog = RecuperaLog();

                SendEmail(oggetto, messaggio, messageLog, nomeFileHtmlMessage);
            }
            catch (Exception exception)
            {
                OnWriteLogError(new Tuple<string, bool, Exception>("Non sono riuscito ad inviare l'email di segnalazione: ", AbilitaDownloadMassivo, exception));

                // Mode selection: upload without documents, then the document upload whenever
                // IsUploadDocumenti is set, otherwise download, which also passes the current
                // change-tracking version.
                if (IsUpload && !IsUploadDocumenti)
                {
                    _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadLastErrorUpdate(exception.Message);
                }
                else if (IsUploadDocumenti)
                {
                    _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadDocumentiLastErrorUpdate(exception.Message);
                }
                else
                {
                    _bootstrapPortingDownloadRestService?.VelroVelCloudPortingDownloadLastErrorUpdate(exception.Message, OptionManagerIdentifier.ChangeTrackingCurrentVersion);
                }
                // The bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Returns false when sending is disabled or SMTP settings are missing, and true after a
        /// send. Any other error is logged, recorded on the service for the current mode and
        /// rethrown.
        /// </summary>
        private bool SendEmail(string oggetto, string message, string log, string nomeFileHtmlMessage = null)
        {
            // Sending is on by default: a missing configuration at any level counts as enabled.
            bool isSendErrorByEmail = OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.IsSendErrorByEmail ?? true;

            OnWriteLogInfo(new Tuple<string, bool>($"IsSendErrorByEmail: {isSendErrorByEmail}", AbilitaDownloadMassivo));

            if (!isSendErrorByEmail)
            {
                return false;
            }

            try
            {
                //Send email
                var smtpSetting = OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.Smtp;

                // A missing SMTP section is logged and treated as "not sent", not as an error, so
                // callers do not fail on it.
                if (smtpSetting == null)
                {
                    OnWriteLogError(new Tuple<string, bool, Exception>("Configurazione SMTP non presente in file Velrovel.Cloud.Porting.Config.json.", AbilitaDownloadMassivo, null));
                    return false;
                }

                // Kept outside the using block so the file can be deleted after the message, and
                // the attachment holding it, has been disposed.
                string tempPathAttachment = null;

                using (MailMessage mailMessage = new MailMessage(smtpSetting.From, smtpSetting.To))
                {
                    SmtpClient smtpClient = new SmtpClient
                    {
                        Port = Convert.ToInt32(smtpSetting.Port),
                        DeliveryMethod = SmtpDeliveryMethod.Network,
                        UseDefaultCredentials = false,
                        Credentials = new NetworkCredential(smtpSetting.Username, smtpSetting.Password),
                        Host = smtpSetting.Host,
                    };

                    // SSL is switched on by port only: 465 and 587 enable it, and any other port
                    // sends without it.
                    if (smtpClient.Port == 465 || smtpClient.Port == 587)
                    {
                        smtpClient.EnableSsl = true;
                    }

                    // The subject tag checks download first. When IsUpload is false, the result is
                    // DOWNLOAD even if IsUploadDocumenti is set, which differs from the order used
                    // in the catch below.
                    string postfix = ">>> UPLOAD >>>";
                    if (!IsUpload)
                    {
                        postfix = "<<< DOWNLOAD <<<";
                    }
                    else if (IsUploadDocumenti)
                    {
                        postfix = ">>> UPLOAD DOCUMENTI >>>";
                    }

                    mailMessage.Subject = "[VelroVel.Cloud.Porting " + postfix + "] " + OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.ClientName + " - " + oggetto;

                    // Defaults to error-email.html under Config next to the DLL; a template passed
                    // by the caller replaces it.
                    string pathMessagePreProcesato = Path.Combine(PathDll, "Config", nomeFileHtmlMessage ?? "error-email.html");
                    string pathImageBug = Path.Combine(PathDll, "Config", "Images", "bug.png");

                    if (!string.IsNullOrEmpty(pathMessagePreProcesato) && File.Exists(pathMessagePreProcesato))
                    {
                        mailMessage.IsBodyHtml = true;
                        // The template's {exception} placeholder receives the message text. The
                        // HTML view replaces the plain body, which stays unset in this branch.
                        AlternateView alternateView = AlternateView.CreateAlternateViewFromString(File.ReadAllText(pathMessagePreProcesato).Replace("{exception}", message), null, "text/html");
                        //inline image, a media type of "image/png" is specified:
                        LinkedResource inlineImage = new LinkedResource(pathImageBug, "image/png");
                        // The template can show the inline image by referring to cid:bugImageId.
                        inlineImage.ContentId = "bugImageId";
                        //the LinkedResource is added to the AlternateView (not the message):
                        alternateView.LinkedResources.Add(inlineImage);
                        //and to the mail message as an AlternateView:
                        mailMessage.AlternateViews.Add(alternateView);
                    }
                    else
                    {
                        mailMessage.IsBodyHtml = false;
                        mailMessage.Body = message;
                    }

                    // An empty or null log, which RecuperaLog returns on any problem, means the
                    // mail is sent without an attachment.
                    if (!string.IsNullOrEmpty(log))
                    {
                        // GetTempFileName already returns a full path inside the temp folder, so
                        // Combine returns it unchanged and .log is appended to it.
                        tempPathAttachment = Path.Combine(Path.GetTempPath(), Path.GetTempFileName() + ".log");
                        using (StreamWriter streamWriter = System.IO.File.CreateText(tempPathAttachment))
                        {
                            streamWriter.WriteLine(log);
                        }
                        mailMessage.Attachments.Add(new Attachment(tempPathAttachment));
                    }
                    smtpClient.Send(mailMessage);
                }

                // Deleted only after a successful send; an exception skips this step.
                if (tempPathAttachment != null)
                {
                    File.Delete(tempPathAttachment);
                }
            }
            catch (Exception exception)
            {
                OnWriteLogError(new Tuple<string, bool, Exception>("Errore nell'invio dell'email. Verificare il problema: ", AbilitaDownloadMassivo, exception));
                // Here the mode order is upload without documents, then document upload, then
                // download, and the full exception text is recorded, not just its message.
                if (IsUpload && !IsUploadDocumenti)
                {
                    //Safe in caso di null object
                    _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadLastErrorUpdate($"Errore nell'invio dell'email. Verificare il problema: {exception}");
                }
                else if (IsUploadDocumenti)
                {
                    //Safe in caso di null object
                    _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadDocumentiLastErrorUpdate($"Errore nell'invio dell'email. Verificare il problema: {exception}");
                }
                else
                {
                    _bootstrapPortingDownloadRestService?.VelroVelCloudPortingDownloadLastErrorUpdate($"Errore nell'invio dell'email. Verificare il problema: {exception}", OptionManagerIdentifier.ChangeTrackingCurrentVersion);
                }
                // Rethrown after recording, so callers such as SendEmailWithLog also see the
                // failure.
                throw;
            }

            // Reached only after smtpClient.Send completed without throwing.
            return true;
        }

        /// <summary>
        /// Returns the last 400 lines of the log file for the current mode, joined with newlines,
        /// or null when no file is found, the file is empty or reading fails.
        /// </summary>
        private string RecuperaLog()
        {
            //Recupero il log da riportare
            string dllDirectoryLogPath = ".\\VelroVel.Cloud.Porting.RestClient.Upload.log";
            string dueCoreDirectoryLogPath = Path.Combine("C:\\", "SELVARIO", "VelroVel.Cloud.Porting.RestClient", "VelroVel.Cloud.Porting.RestClient.Upload.log");
            string tempLogName = Path.Combine(Path.GetTempPath(), "VelroVel.Cloud.Porting.RestClient.Upload.log");

            // The file name follows the mode: Download when not uploading, UploadDocumenti for
            // document uploads, and Upload otherwise.
            if (!IsUpload)
            {
                dllDirectoryLogPath = ".\\VelroVel.Cloud.Porting.RestClient.Download.log";
                dueCoreDirectoryLogPath = Path.Combine("C:\\", "SELVARIO", "VelroVel.Cloud.Porting.RestClient", "VelroVel.Cloud.Porting.RestClient.Download.log");
                tempLogName = Path.Combine(Path.GetTempPath(), "VelroVel.Cloud.Porting.RestClient.Download.log");
            }
            else if (IsUploadDocumenti)
            {
                dllDirectoryLogPath = ".\\VelroVel.Cloud.Porting.RestClient.UploadDocumenti.log";
                dueCoreDirectoryLogPath = Path.Combine("C:\\", "SELVARIO", "VelroVel.Cloud.Porting.RestClient", "VelroVel.Cloud.Porting.RestClient.UploadDocumenti.log");
                tempLogName = Path.Combine(Path.GetTempPath(), "VelroVel.Cloud.Porting.RestClient.UploadDocumenti.log");
            }

            try
            {
                //Copie il file log in temp
                string path = null;

                // The relative path is resolved against the process's current directory and is
                // preferred; the fixed path under C:\ is the fallback.
                if (File.Exists(dllDirectoryLogPath))
                {
                    path = dllDirectoryLogPath;
                }
                else if (File.Exists(dueCoreDirectoryLogPath))
                {
                    path = dueCoreDirectoryLogPath;
                }
                else
                {
                    OnWriteLogError(new Tuple<string, bool, Exception>("File di log non trovato: " + dueCoreDirectoryLogPath, AbilitaDownloadMassivo, null));
                    return null;
                }

                // Overwrites any earlier copy, so the temp file always reflects the current log;
                // the lines are read from this copy, not from the live file.
                File.Copy(path, tempLogName, true);

                //Recupero gli ultimi 400 elementi ed imposto il messaggio
                List<string> lastLines = File.ReadLines(tempLogName, Encoding.Default).Reverse().Take(400).Reverse().ToList();

                // An existing but empty log also yields null, so no attachment is added.
                return lastLines.Any() ? string.Join(Environment.NewLine, lastLines.ToArray()) : null;
            }
            catch (Exception ex)
            {
                // Errors are only logged here, because a missing log must not stop the e-mail that
                // reports the original problem.
                OnWriteLogError(new Tuple<string, bool, Exception>("Errore in recupero log: ", AbilitaDownloadMassivo, ex));
                return null;
            }

        }

    }
}
