/*
 * Brings this installation's local state into line with the cloud service and keeps its own
 * updater current. ClonaUtente fetches one user's options from the cloud and rewrites the local
 * option tables through ExecuteQueryClean inside one TransactionScope. ExecuteQuery and
 * ExecuteQueryClean run and log one SQL batch each, and only ExecuteQuery wraps it in an explicit
 * transaction with a change-tracking context. RunScriptsOnDemand and ControlloCompatibilita react
 * to server and database data. AutoUpdate first refreshes the updater console folder with
 * CleanAndCopyDirectory and then launches that copy, guarding the run with the shared
 * CommonContext.IsUpdating flag.
 */
using VelroVel.AutoUpdater;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using VelroVel.Cloud.Core.Entities.Due;
using VelroVel.Cloud.Core.Exception;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabUtenti;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Mime;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Transactions;

namespace VelroVel.Cloud.Porting.Init
{
    /// <summary>
    /// Classe che gestisce la connessione al WS e la sua inizializzazione
    /// </summary>
    public partial class InizializzazioneService
    {
        /// <summary>
        /// Replaces the local options of the user with the cloud's IdCloud UtenteIdScrittura with
        /// those the cloud returns for UtenteIdLettura in AziendaLetturaId. Each statement runs on
        /// its own connection through ExecuteQueryClean inside one ambient transaction, so if a
        /// later step throws, the deletes and inserts already run are rolled back.
        /// </summary>
        public void ClonaUtente(TabOpzioniChangeTrackingInputObject tabOpzioniChangeTrackingInputObject)
        {
            // The write user is nullable and is later cast to long, so a missing value is rejected
            // here before any cloud call or database work.
            if (tabOpzioniChangeTrackingInputObject == null || tabOpzioniChangeTrackingInputObject.UtenteIdScrittura == null)
            {
                throw new FwkException(nameof(FwkUserMessage.ErroreGenerico), $"Valorizzare l'utente di scrittura.");
            }

            var tabUtentiPortingService = new TabUtentiPortingService(OptionManagerIdentifier);
            // Maps the cloud identifier to the local table key; IntKeys carries the local integer
            // key or keys found for that IdCloud.
            var chiaveTabellaDueFromIdCloud = tabUtentiPortingService.GetChiaveTabellaDueFromIdCloud((long)tabOpzioniChangeTrackingInputObject.UtenteIdScrittura);
            // Taken as a whole, the test fails whenever the lookup returned null, IntKeys is null,
            // or IntKeys is empty. Each of those cases ends in the same user-facing error, so the
            // indexing further down cannot go out of range.
            if (chiaveTabellaDueFromIdCloud?.IntKeys == null || (chiaveTabellaDueFromIdCloud?.IntKeys != null && chiaveTabellaDueFromIdCloud.IntKeys.Length < 1))
            {
                throw new FwkException(nameof(FwkUserMessage.ErroreGenerico), $"Utente non trovato per l'IdCloud {tabOpzioniChangeTrackingInputObject?.UtenteIdScrittura}");
            }

            // Only the first key is used as the local user id. Any further keys returned by the
            // lookup are ignored.
            int? idUtente = chiaveTabellaDueFromIdCloud?.IntKeys[0];

            // Removes only the user-wide options: the rows for this user whose warehouse, till and
            // workstation are all NULL. Options scoped to a warehouse, till or workstation keep
            // their rows.
            var sql = @" 
                            DELETE FROM tabOpzioni
                            WHERE idMagazzino IS NULL AND
                                  idCassa IS NULL AND
                                  idUtente = @idUtente AND
                                  idPostazione IS NULL;";

            // This list is used only by the delete. The insert loops build a new list for every
            // row, because a SqlParameter already added to one command's collection cannot be
            // added to another.
            var sqlParameters = new List<SqlParameter>()

            {
                new SqlParameter("@idUtente",SqlDbType.Int) { Value = idUtente },
            };

            // The options are fetched from the cloud before any local row is touched.
            var getTabOpzioniClonaUtenteOutputObject = _bootstrapPortingUploadRestService.GetTabOpzioniClonaUtente(new TabOpzioniClonaUtenteInputObject()
            {
                AziendaLetturaId = tabOpzioniChangeTrackingInputObject.AziendaLetturaId,
                UtenteIdLettura = tabOpzioniChangeTrackingInputObject.UtenteIdLettura

            });

            // SqlConnection enlists in the ambient transaction when it is opened. Every
            // ExecuteQueryClean call below opens its own connection, and they all join this scope.
            // With more than one connection in a scope, the transaction may be promoted to a
            // distributed one, depending on server and connection settings.
            using (var transactionScope = new TransactionScope())
            {
                // Runs first, so the user's old user-wide options are gone before the cloud ones
                // are inserted.
                ExecuteQueryClean(sql, sqlParameters.ToArray());
                // Unlike the option delete, this statement and the next have no filter. They empty
                // the non-clonable and description tables for every user, and the loops below
                // reload them from the cloud reply.
                ExecuteQueryClean("DELETE FROM tabOpzioniNonClonabili;", new List<SqlParameter>().ToArray());
                ExecuteQueryClean("DELETE FROM tabOpzioniDescrizione;", new List<SqlParameter>().ToArray());


                // If the cloud returns no options, the loop is skipped, but the delete above still
                // commits. Example: an empty TabOpzioni list leaves the user with no user-wide
                // options at all.
                if (getTabOpzioniClonaUtenteOutputObject?.TabOpzioni != null && getTabOpzioniClonaUtenteOutputObject.TabOpzioni.Any())
                {
                    foreach (var item in getTabOpzioniClonaUtenteOutputObject.TabOpzioni)
                    {
                        // The GetNewId procedure writes the next ID for tabOpzioni into the
                        // declared variable, and the INSERT uses it. Each row therefore costs one
                        // procedure call and one round trip. IdCloud is stored as NULL, and the
                        // last-access field gets a fixed client name.
                        sql = @" 
                            
                                DECLARE @idTabTipologiaPagamenti INT;
                                EXEC [dbo].[GetNewId] 'dbo', 'tabOpzioni', 'ID',  1, @idTabTipologiaPagamenti OUTPUT;

                                INSERT INTO tabOpzioni
                                           (ID
                                           ,ChiaveOpzione
                                           ,idMagazzino
                                           ,idCassa
                                           ,idUtente
                                           ,ValoreOpzione
                                           ,DataCreaz
                                           ,utenteUltimoAccesso
                                           ,idPostazione
                                           ,IdCloud)
                                     VALUES
                                           (@idTabTipologiaPagamenti
                                           ,@chiaveOpzione
                                           ,NULL
                                           ,NULL
                                           ,@idUtente
                                           ,@valoreOpzione
                                           ,GETDATE()
                                           ,'VelroVel.Cloud.Porting.RestClient'
                                           ,NULL
                                           ,NULL);";

                        // Null keys or values from the cloud are sent as DBNull rather than left
                        // unset, because a parameter whose Value is null is not sent as SQL NULL.
                        sqlParameters = new List<SqlParameter>()

                    {

                        new SqlParameter("@chiaveOpzione",SqlDbType.NVarChar) { Value = (object)item.ChiaveOpzione ?? System.DBNull.Value },
                        new SqlParameter("@idUtente",SqlDbType.Int) { Value = (object)idUtente ?? System.DBNull.Value },
                        new SqlParameter("@valoreOpzione",SqlDbType.NVarChar) { Value = (object)item.ValoreOpzione ?? System.DBNull.Value }
                    };
                        // Each row is its own batch on a new connection, so rows are inserted in
                        // the order the cloud returned them.
                        ExecuteQueryClean(sql, sqlParameters.ToArray());
                    }
                }

                // Description rows have no ID column in this insert, so no GetNewId call is made
                // for them.
                if (getTabOpzioniClonaUtenteOutputObject?.TabOpzioniDescrizione != null && getTabOpzioniClonaUtenteOutputObject.TabOpzioniDescrizione.Any())
                {
                    foreach (var item in getTabOpzioniClonaUtenteOutputObject.TabOpzioniDescrizione)
                    {
                        // Text fields fall back to DBNull when absent, so a partial description
                        // row from the cloud is still inserted with NULL columns.
                        sql = @" 

                                INSERT INTO tabOpzioniDescrizione
                                           (ChiaveOpzione
                                           ,DataTypeOpzione
                                           ,Area
                                           ,Gruppo
                                           ,SottoGruppo
                                           ,Descrizione
                                           ,DataCreaz
                                           ,UtenteUltimoAccesso
                                           ,IdCloud)
                                     VALUES
                                           (@chiaveOpzione
                                           ,@dataTypeOpzione
                                           ,@area
                                           ,@gruppo
                                           ,@sottoGruppo
                                           ,@descrizione
                                           ,GETDATE()
                                           ,'VelroVel.Cloud.Porting.RestClient'
                                           ,NULL);";

                        sqlParameters = new List<SqlParameter>()

                    {
                                       new SqlParameter("@chiaveOpzione",SqlDbType.NVarChar) { Value = (object)item.ChiaveOpzione ?? System.DBNull.Value },
                                       new SqlParameter("@dataTypeOpzione",SqlDbType.Int) { Value = (object)item.DataTypeOpzione ?? System.DBNull.Value },
                                       new SqlParameter("@area",SqlDbType.NVarChar) { Value = (object)item.Area ?? System.DBNull.Value },
                                       new SqlParameter("@gruppo",SqlDbType.NVarChar) { Value = (object)item.Gruppo ?? System.DBNull.Value },
                                       new SqlParameter("@sottoGruppo",SqlDbType.NVarChar) { Value = (object)item.SottoGruppo ?? System.DBNull.Value },
                                       new SqlParameter("@descrizione",SqlDbType.NVarChar) { Value = (object)item.Descrizione ?? System.DBNull.Value }
                    };
                        ExecuteQueryClean(sql, sqlParameters.ToArray());
                    }
                }

                // Reloads the list of option keys flagged as non-clonable, one row per key, with
                // IdCloud set to NULL.
                if (getTabOpzioniClonaUtenteOutputObject?.TabOpzioniNonClonabili != null && getTabOpzioniClonaUtenteOutputObject.TabOpzioniNonClonabili.Any())
                {
                    foreach (var item in getTabOpzioniClonaUtenteOutputObject.TabOpzioniNonClonabili)
                    {
                        sql = @" 

                                INSERT INTO tabOpzioniNonClonabili
                                           (ChiaveOpzione
                                           ,DataCreaz
                                           ,UtenteUltimoAccesso
                                           ,IdCloud)
                                     VALUES
                                           (@chiaveOpzione
                                           ,GETDATE()
                                           ,'VelroVel.Cloud.Porting.RestClient'
                                           ,NULL);";

                        sqlParameters = new List<SqlParameter>()

                    {
                                       new SqlParameter("@chiaveOpzione",SqlDbType.NVarChar) { Value = (object)item.ChiaveOpzione ?? System.DBNull.Value }
                    };
                        ExecuteQueryClean(sql, sqlParameters.ToArray());
                    }
                }
                // Without Complete, disposing the scope rolls back the delete and every insert. An
                // exception thrown anywhere in the block skips this line and leaves the local
                // tables as they were.
                transactionScope.Complete();
            }
            // Called only after the local transaction has committed. If this call throws, the
            // cloned options stay committed locally.
            _bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingClonaRipristinaOpzioniDueJsonUpdate();
        }

        /// <summary>
        /// Lancia l'esecuzione di una singola query,loggando tutti i passaggi
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="sqlParameters"></param>
        /// <returns></returns>
        public int ExecuteQuery(string commandText, SqlParameter[] sqlParameters)
        {
            // Each call builds its own BaseDALService and connection, so the connection string is
            // read from the current OptionManagerIdentifier every time.
            OnWriteLogInfo(new Tuple<string, bool>("Lancio query.", AbilitaDownloadMassivo));
            var baseDALService = new BaseDALService(OptionManagerIdentifier);
            using (var sqlConnection = new SqlConnection(baseDALService.ConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = sqlConnection.CreateCommand())
                {
                    //faccio in modo che venga avviata un transazione per scatenare i trigger
                    sqlCommand.CommandText = "\nBEGIN TRAN SyncToolICT";
                    // The context is a fixed label converted to varbinary(128), the type that WITH
                    // CHANGE_TRACKING_CONTEXT takes.
                    sqlCommand.CommandText = sqlCommand.CommandText + "\nDECLARE @context varbinary(128) = CONVERT(VARBINARY(128), N'VelroVel.Cloud.Porting.Download');";
                    // The WITH CHANGE_TRACKING_CONTEXT clause is joined straight onto the caller's
                    // text. commandText must therefore begin with the INSERT, UPDATE, DELETE or
                    // MERGE statement that the clause applies to.
                    sqlCommand.CommandText = sqlCommand.CommandText + "\nWITH CHANGE_TRACKING_CONTEXT (@context) ";

                    // The caller's SQL sits between BEGIN TRAN and COMMIT TRAN, so a batch of
                    // several statements runs in that named transaction.
                    sqlCommand.CommandText = sqlCommand.CommandText + commandText;

                    sqlCommand.CommandText = sqlCommand.CommandText + "\nCOMMIT TRAN SyncToolICT";



                    //parametri della query
                    sqlCommand.Parameters.AddRange(sqlParameters);

                    //provo a comporre e loggare la query
                    string queryLog = sqlCommand.CommandText;
                    // The substituted text is used only for the log. The command still runs with
                    // real parameters, and DBNull values appear as NULL in the logged SQL.
                    foreach (SqlParameter p1 in sqlCommand.Parameters)
                    {
                        queryLog = queryLog.Replace(p1.ParameterName, (p1.Value == DBNull.Value) ? "NULL" : p1.Value.ToString());
                    }

                    OnWriteLogInfo(new Tuple<string, bool>(queryLog, AbilitaDownloadMassivo));
                    sqlCommand.CommandType = CommandType.Text;

                    //chiamata effettiva
                    int affectedRows = sqlCommand.ExecuteNonQuery();

                    // The row count is the value SqlCommand.ExecuteNonQuery reports for the whole
                    // batch. It is logged and then returned to the caller.
                    OnWriteLogInfo(new Tuple<string, bool>(string.Format("Query eseguita con successo! Righe toccate: {0}.", affectedRows), AbilitaDownloadMassivo));

                    return affectedRows;
                }
            }
        }

        /// <summary>
        /// Lancia l'esecuzione di una singola query,loggando tutti i passaggi
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="sqlParameters"></param>
        /// <returns></returns>
        public int ExecuteQueryClean(string commandText, SqlParameter[] sqlParameters)
        {
            // Same logging and execution as ExecuteQuery, but without the explicit transaction or
            // change-tracking context. Transactional behaviour comes only from an ambient scope,
            // as in ClonaUtente.
            OnWriteLogInfo(new Tuple<string, bool>("Lancio query.", AbilitaDownloadMassivo));
            var baseDALService = new BaseDALService(OptionManagerIdentifier);
            // A new connection is opened for every call, so separate calls share a
            // transaction only through an ambient TransactionScope.
            using (var sqlConnection = new SqlConnection(baseDALService.ConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = sqlConnection.CreateCommand())
                {
                    // The text runs exactly as given, so a caller can send a multi-statement batch
                    // such as the GetNewId-plus-INSERT pair.
                    sqlCommand.CommandText = commandText;
                    //parametri della query
                    sqlCommand.Parameters.AddRange(sqlParameters);


                    //provo a comporre e loggare la query
                    string queryLog = sqlCommand.CommandText;
                    foreach (SqlParameter p1 in sqlCommand.Parameters)
                    {
                        queryLog = queryLog.Replace(p1.ParameterName, (p1.Value == DBNull.Value) ? "NULL" : p1.Value.ToString());
                    }

                    OnWriteLogInfo(new Tuple<string, bool>(queryLog, AbilitaDownloadMassivo));
                    sqlCommand.CommandType = CommandType.Text;

                    //chiamata effettiva
                    int affectedRows = sqlCommand.ExecuteNonQuery();

                    OnWriteLogInfo(new Tuple<string, bool>(string.Format("Query eseguita con successo! Righe toccate: {0}.", affectedRows), AbilitaDownloadMassivo));

                    return affectedRows;
                }
            }
        }

        /// <summary>
        /// Metodo per eseguire gli script on demand
        /// </summary>
        public void RunScriptsOnDemand()
        {
            // Nothing happens, not even logging, when the server response carries no script list.
            if (!string.IsNullOrEmpty(_cloudPortingActionResponse.ScriptsOnDemand))
            {

                // These log lines only print a banner before the scripts run. They carry no data.
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>(@"
███████╗ ██████╗██████╗ ██╗██████╗ ████████╗███████╗ 
██╔════╝██╔════╝██╔══██╗██║██╔══██╗╚══██╔══╝██╔════╝ 
███████╗██║     ██████╔╝██║██████╔╝   ██║   ███████╗ 
╚════██║██║     ██╔══██╗██║██╔═══╝    ██║   ╚════██║ 
███████║╚██████╗██║  ██║██║██║        ██║   ███████║ 
╚══════╝ ╚═════╝╚═╝  ╚═╝╚═╝╚═╝        ╚═╝   ╚══════╝ 
", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>(@"
 ██████╗ ███╗   ██╗                                  
██╔═══██╗████╗  ██║                                  
██║   ██║██╔██╗ ██║                                  
██║   ██║██║╚██╗██║                                  
╚██████╔╝██║ ╚████║                                  
 ╚═════╝ ╚═╝  ╚═══╝                                                                        
", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>(@"
██████╗ ███████╗███╗   ███╗ █████╗ ███╗   ██╗██████╗ 
██╔══██╗██╔════╝████╗ ████║██╔══██╗████╗  ██║██╔══██╗
██║  ██║█████╗  ██╔████╔██║███████║██╔██╗ ██║██║  ██║
██║  ██║██╔══╝  ██║╚██╔╝██║██╔══██║██║╚██╗██║██║  ██║
██████╔╝███████╗██║ ╚═╝ ██║██║  ██║██║ ╚████║██████╔╝
╚═════╝ ╚══════╝╚═╝     ╚═╝╚═╝  ╚═╝╚═╝  ╚═══╝╚═════╝ 
", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));

                OnWriteLogInfo(new Tuple<string, bool>("Lancio gli script on demand...", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("Gli scripts on demand da lanciare sono: " + _cloudPortingActionResponse.ScriptsOnDemand, AbilitaDownloadMassivo));

                // The list is comma separated and each name is trimmed. Example: "x, y ,z" becomes
                // ["x","y","z"]. Split on a non-empty string always yields at least one element,
                // so the Any test below passes whenever this point is reached.
                List<string> scriptsOnDemand = _cloudPortingActionResponse.ScriptsOnDemand.Split(',')
                                                                                           .Select(x => x.Trim())
                                                                                           .ToList();


                if (scriptsOnDemand.Any())
                {
                    // The list goes to ExecuteScriptDatabaseDue in a single call under the label
                    // ScriptsOnDemand.
                    ExecuteScriptDatabaseDue("ScriptsOnDemand", scriptsOnDemand);

                    // The server is told the scripts ran only if the call above returned without
                    // throwing. Which REST service receives it depends on whether this instance is
                    // uploading or downloading.
                    if (IsUpload)
                    {
                        _bootstrapPortingUploadRestService.VelroVelCloudPortingScriptsOnDemandUpdate();
                    }
                    else
                    {
                        _bootstrapPortingDownloadRestService.VelroVelCloudPortingScriptsOnDemandUpdate();
                    }


                }
            }
        }

        /// <summary>
        /// Verifica se nello storico versioni del DUE c'è la versione minima compatibile con il modulo Cloud
        /// </summary>
        /// <returns></returns>
        public bool ControlloCompatibilita()
        {
            OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("┌──────────────────────────────────┐", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("│ CONTROLLO COMPATIBILITA' CON DUE │", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>("└──────────────────────────────────┘", AbilitaDownloadMassivo));

            // Reads the .config file that belongs to the Init assembly in the executing assembly's
            // folder, not the host executable's own config.
            var configuration = ConfigurationManager.OpenExeConfiguration(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "VelroVel.Cloud.Porting.Init.dll"));
            // If the key is absent, the value is null, and the method later returns false without
            // comparing anything.
            string minimumRevisionCompatibility = configuration.AppSettings.Settings["MinimumVersionCompatibility"]?.Value;


            // Recupera la versione di DUE
            string currentVersion = null;
            using (var ctx = GlobalSettings.GetVelroVelLegacyContext(null))
            {

                // Takes the version of the first matching component row. The query has no
                // ordering, so if several of the listed executables are registered, the database
                // decides which version is read.
                currentVersion = (from o in ctx.ComponentsVersions
                                  where o.ComponentName == "selvario.main.exe"
                                  || o.ComponentName == "due.exe"
                                  || o.ComponentName == "genio.exe"
                                  || o.ComponentName == "easypos.exe"
                                  || o.ComponentName == "gusto.exe"
                                  || o.ComponentName == "pronto.exe"
                                  || o.ComponentName == "speedy.exe"
                                  select o.Version)
                                    .FirstOrDefault();
            }

            // Both versions must be dotted strings. The checks below require exactly four parts in
            // each.
            var numVersionDue = currentVersion?.Split('.');
            var minVersion = minimumRevisionCompatibility?.Split('.');

            // A missing database version counts as not compatible, so callers get false rather
            // than an exception.
            if (numVersionDue == null)
            {
                OnWriteLogInfo(new Tuple<string, bool>("ATTENZIONE: Impossibile verificare la compatibilità. Versione DUE non trovata in due_utils.ComponentsVersions.", AbilitaDownloadMassivo));
                return false;
            }


            if (minimumRevisionCompatibility == null)
            {
                OnWriteLogInfo(new Tuple<string, bool>("ATTENZIONE: Impossibile verificare la compatibilità. MinimumVersionCompatibility non trovata nel file Velrovel.Cloud.Porting.Config.json.", AbilitaDownloadMassivo));
                return false;
            }


            //gli indici di revisione devono essere 4!!
            if (numVersionDue.Count() != 4)
            {
                OnWriteLogInfo(new Tuple<string, bool>("Gli indici di revisione devono essere 4!!", AbilitaDownloadMassivo));
                return false;
            }

            // By this point minVersion cannot be null, because minimumRevisionCompatibility was
            // checked above.
            if (minVersion.Count() != 4)
            {
                OnWriteLogInfo(new Tuple<string, bool>("Gli indici di revisione devono essere 4!!", AbilitaDownloadMassivo));
                return false;
            }


            long majorMin;
            long minorMin;
            long revisionMin;
            long majorCurrent;
            long minorCurrent;
            long revisionCurrent;
            long minVersionInt;
            long currentVersionInt;

            majorMin = 0;
            minorMin = 0;
            revisionMin = 0;

            majorCurrent = 0;
            minorCurrent = 0;
            revisionCurrent = 0;

            // Only parts 0, 1 and 3 are used, so the third part never affects the result.
            // long.Parse throws FormatException if any of these parts is not numeric.
            majorMin = long.Parse(minVersion[0]);
            majorCurrent = long.Parse(numVersionDue[0]);
            minorMin = long.Parse(minVersion[1]);
            minorCurrent = long.Parse(numVersionDue[1]);
            revisionMin = long.Parse(minVersion[3]);
            revisionCurrent = long.Parse(numVersionDue[3]);

            minVersionInt = majorMin * 100000000 + minorMin * 10000 + revisionMin;
            currentVersionInt = majorCurrent * 100000000 + minorCurrent * 10000 + revisionCurrent;

            // The comparison is strict, so a version equal to the minimum counts as compatible.
            if (currentVersionInt < minVersionInt)
            {
                OnWriteLogInfo(new Tuple<string, bool>("┌─────────────────┐", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("│ NON COMPATIBILE │", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("└─────────────────┘", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("Versione non compatibile. Richiesta almeno versione " + minimumRevisionCompatibility + " del DUE. Versione attuale " + currentVersion + "  [da due_utils.ComponentsVersions].", AbilitaDownloadMassivo));
                return false;
            }
            else
            {
                OnWriteLogInfo(new Tuple<string, bool>("Compatibile.", AbilitaDownloadMassivo));
                return true;
            }
        }

        /// <summary>
        /// Esegue l'aggiornamento automatico dell'eseguibile
        /// </summary>
        private bool AutoUpdate()
        {
            // In COM mode the method reports success without checking for updates or touching the
            // shared flag.
            if (IsCom)
            {
                return true;
            }
            bool retval = true;

            //se sono io che sto facendo il caricamento immagini non faccio l'update
            if (IsUploadDocumenti)
            {
                return true;
            }

            // Non esegue questa parte se è attivo l'altro thread - FINCHE' LASCIO IL POOL UNICO DELLE TABELLE
            if (CommonContext.IsUpdating)
            {
                OnWriteLogInfo(new Tuple<string, bool>("Non aggiorno il programma perchè lo sta già facendo un altro thread.", AbilitaDownloadMassivo));
                return false;
            }

            CommonContext.IsUpdating = true;

            // The updater console is copied from Resources into its own folder under PathDll
            // before anything else. The process started later runs from that copy.
            CleanAndCopyDirectory(Path.Combine(PathDll, "Resources", "VelroVel.AutoUpdaterConsole"), Path.Combine(PathDll, "VelroVel.AutoUpdaterConsole"));

            // Missing configuration means the update check runs (AutoUpdate defaults to true) in
            // the non-visual mode (AutoUpdateVisuale defaults to false).
            var autoUpdate = OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.AutoUpdate ?? true;
            var autoUpdateVisuale = OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.AutoUpdateVisuale ?? false;

            OnWriteLogInfo(new Tuple<string, bool>($"AutoUpdate: {autoUpdate}", AbilitaDownloadMassivo));
            OnWriteLogInfo(new Tuple<string, bool>($"AutoUpdateVisuale: {autoUpdateVisuale}", AbilitaDownloadMassivo));

            if (autoUpdate)
            {
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("┌───────────────────────────────────┐", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("│ VERIFICO SE CI SONO AGGIORNAMENTI │", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("└───────────────────────────────────┘", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                var autoUpdateServer = OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.AutoUpdateServer;
                // The address is joined directly with "Updater/…", so whichever address is used
                // must already end with a slash.
                if (string.IsNullOrEmpty(autoUpdateServer))
                {
                    //se non valorizzato uso quello globale
                    autoUpdateServer = OptionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.WebApiAddress;
                }

                OnWriteLogInfo(new Tuple<string, bool>("AutoUpdateServer: " + autoUpdateServer, AbilitaDownloadMassivo));

                if (autoUpdateVisuale)
                {
                    AutoUpdater.AutoUpdater.Start(autoUpdateServer + "Updater/VelroVel.Cloud.Porting.RestClient/VelroVel.Cloud.Porting.RestClient.xml");
                }
                else
                {
                    float? cpu = null;

                    try
                    {
                        // The REST service field may not have been created yet on this path, so it
                        // is built here. ClonaUtente and RunScriptsOnDemand use the same field.
                        if (_bootstrapPortingUploadRestService == null)
                        {
                            _bootstrapPortingUploadRestService = new BootstrapPortingUploadRestService(OptionManagerIdentifier);
                        }

                        cpu = _bootstrapPortingUploadRestService?.GetServerCurrentCpuUsage();

                    }

                    catch (Exception ex)
                    {
                        // A SqlException as the inner exception points to the database settings.
                        // Any other failure is only logged, and the update continues.
                        if (ex.InnerException is SqlException)
                        {
                            OnWriteLogInfo(new Tuple<string, bool>($"PROBLEMI CON LA CONNESSIONE AL DATABASE: controlla nome database, username, password nel file di configurazione " + 
                                                                    "(queste sono possibili ipotesi) per il vero problema leggi di seguito " + $"il messaggio di errore' {ex}",  AbilitaDownloadMassivo));
                        }
                        else
                        {
                            OnWriteLogInfo(new Tuple<string, bool>($"NON SONO RIUSCITO A RECUPERARE il 'server current CPU usage' {ex }", AbilitaDownloadMassivo));
                        }
                    }

                    //metto 0 se cpu nullo. I problemi di connessione ci sono solo in upload e se non c'è connessione meglio bloccare
                    if (cpu == null)
                    {
                        cpu = 0;
                    }

                    // The limit is strict. A reading of 96 throws and stops the update, while 95
                    // lets it continue.
                    if (cpu > 95)
                        throw new FwkException(nameof(FwkUserMessage.ServerTroppoCaricoChangeTracking), string.Format(FwkUserMessage.ServerTroppoCaricoChangeTracking, "95"));


                    // Verifica se il server è libero, altrimenti si blocca. Lo verifico nel pre-Porting che ho nell'Init
                    string fromPath = Path.Combine(PathDll, "VelroVel.AutoUpdaterConsole", "VelroVel.AutoUpdaterConsole.exe");
                    // The process name passed to the updater gets the scheduled operation name as
                    // a suffix when one is set. Example: "Notte" gives
                    // VelroVel.AutoUpdaterConsole.Notte.
                    string processo = "VelroVel.AutoUpdaterConsole";
                    if (!string.IsNullOrEmpty(OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.NomeOperazioneSchedulata))
                    {
                        processo += "." + OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.NomeOperazioneSchedulata;
                    }

                    // Three space-separated arguments are passed: the update manifest URL, the
                    // path of the entry assembly, and the process name built above.
                    var startInfo = new ProcessStartInfo()
                    {
                        FileName = fromPath,
                        UseShellExecute = false,
                        Arguments = autoUpdateServer + "Updater/VelroVel.Cloud.Porting.RestClient/VelroVel.Cloud.Porting.RestClient.xml " + Assembly.GetEntryAssembly()?.Location + " " + processo,
                        Verb = string.Empty,
                        WindowStyle = ProcessWindowStyle.Minimized
                    };

                    try
                    {
                        var p = Process.Start(startInfo);
                        // Waits up to 1800000 ms, which is 30 minutes. On timeout the updater is
                        // killed and the method returns false. If no process object comes back, b
                        // is null and the result stays true.
                        bool? b = p?.WaitForExit(1800000);
                        if (b != null && b == false)
                        {
                            p.Kill();
                            retval = false;
                        }
                    }
                    catch (System.ComponentModel.Win32Exception ex)
                    {
                        // Native error 1223 is the Win32 cancelled-by-user code. It is swallowed,
                        // so the method still clears the flag and returns true.
                        if (ex.NativeErrorCode == 1223) // Annullato dall'utente
                        {
                            //Annullato dall'utente
                        }
                        else
                        {
                            // Every other start failure clears the shared flag before rethrowing,
                            // so later calls are not blocked by it.
                            CommonContext.IsUpdating = false;
                            throw;
                        }
                    }
                }
            }
            // Reached on the normal path, including when AutoUpdate is disabled, so the flag is
            // released after every completed check.
            CommonContext.IsUpdating = false;
            return retval;
        }

        //Funzione ricorsiva che copia i file necessari al programma principale per effettuare l'aggiornamento
        private void CleanAndCopyDirectory(string fromPath, string toPath)
        {
            //Il processo di update potrebbe stare girando. Aspetto un attimo per far sì che si stoppi!
            //a rigor di logica non dovrebbe mai essere attivo quando si fa il controllo update se non per anomalie. 
            //lo gestisco comunque magari durante il test del porting saremo noi manualmente 
            //a fare partire due processi contemporaneamente per testare la sincronizzazione!
            bool go = VelroVelAutoUpdaterConsoleIsRunning(toPath);
            // If the updater is running from the target folder, the method polls up to 10 times,
            // 30 seconds apart, which is about five minutes at most. Whatever is still running
            // after that is killed.
            int seconds = 0;
            while (go && seconds < 10)
            {
                seconds++;
                OnWriteLogInfo(new Tuple<string, bool>($"Verifico se il processo sta girando in 30 sec. Tentativo numero {seconds} di 10.", AbilitaDownloadMassivo));
                Thread.Sleep(30000);
                go = VelroVelAutoUpdaterConsoleIsRunning(toPath);
            }

            if (go)
            {
                KillProcess(toPath);

            }


            OnWriteLogInfo(new Tuple<string, bool>("Cancello destinazione: " + toPath, AbilitaDownloadMassivo));
            // The target is removed and recreated, so every call starts from an empty folder and
            // File.Copy below never meets an existing file.
            DeleteDirectory(Path.GetFullPath(toPath));                        //Cancella la directory

            Directory.CreateDirectory(toPath);                                //Ricrea la directory

            // Each subfolder is handled by a recursive call. That call also runs the
            // running-process check and the delete-and-recreate on its own target path.
            foreach (var directory in Directory.GetDirectories(fromPath))     //Ciclo le directory nella directory corrente
            {
                string folderName = Path.GetFileName(directory);

                if (!Directory.Exists(Path.Combine(toPath, folderName)))      //Se la directory corrente nel percorso di destinazione non esiste la creo
                {
                    Directory.CreateDirectory(Path.Combine(toPath, folderName));
                }

                CleanAndCopyDirectory(directory, Path.Combine(toPath, folderName));  //Richiamo la funzione, con la nuova destinazione
            }

            foreach (var file in Directory.GetFiles(fromPath))              //Ciclo i file nella directory corrente
            {
                OnWriteLogInfo(new Tuple<string, bool>("Copio i file: " + file, AbilitaDownloadMassivo));
                // Files are copied without overwrite. This works because the target folder was
                // just emptied and recreated above.
                File.Copy(file, Path.Combine(toPath, Path.GetFileName(file)));
            }
        }
    }
}
