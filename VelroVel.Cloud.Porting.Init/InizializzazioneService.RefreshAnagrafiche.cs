/*
 * Runs maintenance steps for the porting initialisation, each gated by a flag on
 * _cloudPortingActionResponse. Three refresh methods open their own SQL connection from
 * BaseDALService and run a T-SQL cursor that rewrites every row of a table with its own values.
 * Two of them are one-shot: they run only while an OptionManagerService option is false and then
 * store true. RipristinaTabOpzioni reads a JSON payload from the same response and hands it to the
 * restore or clone routine chosen by its export type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Base;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        #region Metodi
        /// <summary>
        /// Touches every row of tabDatiUlteriori_Dati once. It runs only when both the response
        /// flag and the stored option allow it.
        /// </summary>
        public void RefreshDatiUlterioriDati()
        {
            // The flag is a nullable bool, so both null and false skip the refresh.
            if (_cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshDatiUlterioriDati != true) return;
            // The null-conditional chain yields null when the service or option is missing, and
            // null == false is false. The body therefore runs only when the option exists and is
            // explicitly false, meaning not yet done.
            if (OptionManagerService?.DUEBITCLOUDPORTING_REFRESHEDDATIULTERIORIDATI?.OptionValue == false)
            {
                OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDDATIULTERIORIDATI -> START", this.AbilitaDownloadMassivo));

                // Each refresh builds its own DAL service just to get the connection string. The
                // connection is disposed at the end of the using block.
                var dbService = new BaseDALService(OptionManagerIdentifier);
                using (var connection = new SqlConnection(dbService.ConnectionString))
                {
                    connection.Open();

                    using (var command = connection.CreateCommand())
                    {
                        // Timeout is in seconds: 900 allows 15 minutes, because the cursor updates
                        // one row per iteration and large tables take long.
                        command.CommandTimeout = 900;
                        // The STATIC cursor iterates over a snapshot of the ids, so the updates
                        // inside the loop do not disturb the iteration. Each update sets id = id,
                        // which changes no data but still counts as an UPDATE on that row in SQL
                        // Server.
                        command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select id from tabDatiUlteriori_Dati 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update tabDatiUlteriori_Dati set id = id where id = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor
";
                        command.CommandType = CommandType.Text;
                        command.ExecuteNonQuery();
                    }
                }

                // The option is stored as true only after ExecuteNonQuery returns. If the batch
                // throws, the flag stays false and the refresh is attempted again on the next
                // call.
                OptionManagerService.DUEBITCLOUDPORTING_REFRESHEDDATIULTERIORIDATI.SetDbValue(true, null);

                OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDDATIULTERIORIDATI -> STOP", this.AbilitaDownloadMassivo));
            }
        }


        /// <summary>
        /// Unlike the other two refreshes, this one has no stored option. It repeats on every call
        /// while enabled, and it is skipped entirely for document uploads.
        /// </summary>
        public void RefreshCausali()
        {
            if (IsUploadDocumenti) return;

            if (_cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshCausali != true) return;

            OnWriteLogInfo(new Tuple<string, bool>("RefreshCausali -> START", this.AbilitaDownloadMassivo));

            var dbService = new BaseDALService(OptionManagerIdentifier);
            using (var connection = new SqlConnection(dbService.ConnectionString))
            {
                
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    // Same per-row no-op pattern, keyed by IdCausale, reassigning IdCloud to
                    // itself.
                    command.CommandText = @"
                                                DECLARE @idCausale int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select IdCausale from tabCausali 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @idCausale

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    UPDATE tabCausali SET IdCloud = IdCloud 
                                                    WHERE   IdCausale = @idCausale  
                                                    FETCH NEXT FROM db_cursor INTO @idCausale
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor
                        ";
                    command.CommandType = CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }

            OnWriteLogInfo(new Tuple<string, bool>("RefreshCausali -> STOP", this.AbilitaDownloadMassivo));
        }

        /// <summary>
        /// Same one-shot pattern as RefreshDatiUlterioriDati, tracked by its own
        /// DUEBITCLOUDPORTING_REFRESHEDTABPREZZIVENDITA option.
        /// </summary>
        public void RefreshPrezziVendita()
        {
            if (_cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshPrezziVendita != true) return;

            if (OptionManagerService?.DUEBITCLOUDPORTING_REFRESHEDTABPREZZIVENDITA?.OptionValue == false)
            {
                OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDTABPREZZIVENDITA -> START", this.AbilitaDownloadMassivo));

                var dbService = new BaseDALService(OptionManagerIdentifier);
                using (var connection = new SqlConnection(dbService.ConnectionString))
                {
                    connection.Open();

                    using (var command = connection.CreateCommand())
                    {
                        command.CommandTimeout = 900;
                        // tabPrezziVendita has no single id column here. Rows are matched on the
                        // five fetched columns together: listino, articolo and three varianti.
                        // Each fetch feeds the next UPDATE.
                        command.CommandText = @"
                                                DECLARE @idListino int,
                                                        @idArticolo int,
                                                        @idVariante1 int,
                                                        @idVariante2 int,
                                                        @idVariante3 int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select IdListino, IdArticolo, idVariante1, idVariante2, idVariante3 from tabPrezziVendita 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @idListino,@idArticolo,@idVariante1,@idVariante2,@idVariante3

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    UPDATE tabPrezziVendita SET IdCloud = IdCloud 
                                                    WHERE   IdListino = @idListino AND
                                                            IdArticolo = @idArticolo AND
                                                            idVariante1 = @idVariante1 AND
                                                            idVariante2 = @idVariante2 AND
                                                            idVariante3 = @idVariante3 
                                                    FETCH NEXT FROM db_cursor INTO @idListino,@idArticolo,@idVariante1,@idVariante2,@idVariante3
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor
                        ";
                        command.CommandType = CommandType.Text;
                        command.ExecuteNonQuery();
                    }
                }

                // Marks the price refresh as done so later calls skip it, reached only after the
                // batch completed without an exception.
                OptionManagerService.DUEBITCLOUDPORTING_REFRESHEDTABPREZZIVENDITA.SetDbValue(true, null);
                OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDTABPREZZIVENDITA -> STOP", this.AbilitaDownloadMassivo));
            }
        }

        /// <summary>
        /// Applies a restore or clone of option settings described by
        /// ClonaRipristinaOpzioniDueJson.
        /// </summary>
        public void RipristinaTabOpzioni()
        {
            // A missing response, or a null or empty payload, means there is nothing to apply.
            if (string.IsNullOrEmpty(_cloudPortingActionResponse?.ClonaRipristinaOpzioniDueJson)) return;

            // Newtonsoft maps the JSON onto TabOpzioniChangeTrackingInputObject, whose
            // TabOpzioniTipoEsportazioneType selects the operation.
            var importaOpzioniInputObject =
                JsonConvert.DeserializeObject<TabOpzioniChangeTrackingInputObject>(
                    _cloudPortingActionResponse.ClonaRipristinaOpzioniDueJson);

            // The whole deserialized object is passed to exactly one routine: restore shop, clone
            // shop, clone workstation or clone user.
            switch (importaOpzioniInputObject.TabOpzioniTipoEsportazioneType)
            {
                case TabOpzioniTipoEsportazioneType.RipristinaNegozio: RipristinaNegozio(importaOpzioniInputObject); break;
                case TabOpzioniTipoEsportazioneType.ClonaNegozio: ClonaNegozio(importaOpzioniInputObject); break;
                case TabOpzioniTipoEsportazioneType.ClonaPostazione: ClonaPostazione(importaOpzioniInputObject); break;
                case TabOpzioniTipoEsportazioneType.ClonaUtente: ClonaUtente(importaOpzioniInputObject); break;
                // Any export type outside the four handled values is rejected with an exception
                // instead of being ignored.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        #endregion Metodi
    }
}
