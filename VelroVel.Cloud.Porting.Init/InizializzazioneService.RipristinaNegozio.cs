/*
 * Restores a store's options from the cloud into the local database. It downloads option,
 * description and non-clonable key rows for one company and read warehouse. It then maps each
 * warehouse, workstation, user and cash desk cloud identifier those rows reference to a local
 * integer key, and throws an FwkException if any mapping is missing or the read warehouse is not
 * among them. Only after that, inside one TransactionScope, it deletes the local rows and inserts
 * the downloaded ones, each tagged with a change tracking context. After the scope closes it calls
 * the upload REST service again.
 */
using VelroVel.Cloud.Core.Entities.Due;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabUtenti;
using System.Linq;
using System.Transactions;

namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        /// <summary>
        /// All lookups run before the first write, so a missing mapping throws while the local
        /// tables are still untouched. The deletes and inserts start only once every referenced
        /// entity has resolved to a local key.
        /// </summary>
        public void RipristinaNegozio(TabOpzioniChangeTrackingInputObject tabOpzioniChangeTrackingInputObject)
        {
            // The response can be null or carry null collections, and every later read of it is
            // null-checked. Such a response leads to no lookups and then to the read-warehouse
            // exception further down.
            TabOpzioniResponseObject tabOpzioniResponseObject = _bootstrapPortingUploadRestService.GetTabOpzioniRipristinaNegozio(new TabOpzioniRipristinaInputObject { AziendaLetturaId = tabOpzioniChangeTrackingInputObject.AziendaLetturaId, MagazzinoIdLettura = tabOpzioniChangeTrackingInputObject.MagazzinoIdLettura });

            // Each list pairs a cloud identifier (Item1) with the first local integer key found
            // for it (Item2). The lookups below fill them, and the insert loop reads them again to
            // turn cloud references into local columns.
            List<Tuple<long, int>> iddueMagazzini = new List<Tuple<long, int>>();
            List<Tuple<long, int>> idduePostazioni = new List<Tuple<long, int>>();
            List<Tuple<long, int>> iddueUtenti = new List<Tuple<long, int>>();
            List<Tuple<long, int>> iddueCasse = new List<Tuple<long, int>>();

            if (tabOpzioniResponseObject?.TabOpzioni != null && tabOpzioniResponseObject.TabOpzioni.Any())
            {
                // Identifiers are collected from every downloaded option row, not only rows of the
                // read warehouse. Distinct means each entity is looked up once, and rows with a
                // null reference add nothing.
                List<long?> idCloudMagazzini = tabOpzioniResponseObject.TabOpzioni.Select(x => x.MagazzinoId).Distinct().Where(x => x.HasValue).ToList();
                List<long?> idCloudPostazioni = tabOpzioniResponseObject.TabOpzioni.Select(x => x.PostazioneId).Distinct().Where(x => x.HasValue).ToList();
                List<long?> idCloudUtenti = tabOpzioniResponseObject.TabOpzioni.Select(x => x.UtenteId).Distinct().Where(x => x.HasValue).ToList();
                List<long?> idCloudCasse = tabOpzioniResponseObject.TabOpzioni.Select(x => x.CassaId).Distinct().Where(x => x.HasValue).ToList();

                if (idCloudMagazzini.Any())
                {
                    foreach (long? idCloudMagazzino in idCloudMagazzini.Where(x => x != null))
                    {
                        // A new porting service is created for each identifier, and only the first
                        // element of IntKeys becomes the local key.
                        DueKeyWrapper dueKeyWrapper = new TabMagazziniPortingService(OptionManagerIdentifier).GetChiaveTabellaDueFromIdCloud(idCloudMagazzino.Value);
                        // The lookup counts as failed when the wrapper is null, its IntKeys is
                        // null, or the array is empty; any of these aborts the whole restore
                        // before anything is deleted.
                        if (dueKeyWrapper?.IntKeys == null || (dueKeyWrapper?.IntKeys != null && dueKeyWrapper.IntKeys.Length < 1))
                        {
                            throw new Core.Exception.FwkException("ErroreGenerico", $"Magazzino non trovato per l'IdCloud {idCloudMagazzino}");
                        }
                        iddueMagazzini.Add(new Tuple<long, int>(idCloudMagazzino.Value, dueKeyWrapper.IntKeys[0]));
                    }
                }

                if (idCloudPostazioni.Any())
                {
                    foreach (long? idCloudPostazione in idCloudPostazioni.Where(x => x != null))
                    {
                        // Same mapping and failure rule as for warehouses, applied to
                        // workstations.
                        DueKeyWrapper dueKeyWrapper = new TabPostazioniPortingService(OptionManagerIdentifier).GetChiaveTabellaDueFromIdCloud(idCloudPostazione.Value);
                        if (dueKeyWrapper?.IntKeys == null || (dueKeyWrapper?.IntKeys != null && dueKeyWrapper.IntKeys.Length < 1))
                        {
                            throw new Core.Exception.FwkException("ErroreGenerico", $"Postazione non trovata per l'IdCloud {idCloudPostazione}");
                        }
                        idduePostazioni.Add(new Tuple<long, int>(idCloudPostazione.Value, dueKeyWrapper.IntKeys[0]));
                    }
                }

                if (idCloudUtenti.Any())
                {
                    foreach (long? idCloudUtente in idCloudUtenti.Where(x => x != null))
                    {
                        // Same mapping and failure rule, applied to users.
                        DueKeyWrapper dueKeyWrapper = new TabUtentiPortingService(OptionManagerIdentifier).GetChiaveTabellaDueFromIdCloud(idCloudUtente.Value);
                        if (dueKeyWrapper?.IntKeys == null || (dueKeyWrapper?.IntKeys != null && dueKeyWrapper.IntKeys.Length < 1))
                        {
                            throw new Core.Exception.FwkException("ErroreGenerico", $"Utente non trovato per l'IdCloud {idCloudUtente}");
                        }
                        iddueUtenti.Add(new Tuple<long, int>(idCloudUtente.Value, dueKeyWrapper.IntKeys[0]));
                    }
                }

                if (idCloudCasse.Any())
                {
                    foreach (long? idCloudCassa in idCloudCasse.Where(x => x != null))
                    {
                        // Same rule for cash desks; the four blocks differ only in the porting
                        // service used and the error text.
                        DueKeyWrapper dueKeyWrapper = new TabCassePortingService(OptionManagerIdentifier).GetChiaveTabellaDueFromIdCloud(idCloudCassa.Value);
                        if (dueKeyWrapper?.IntKeys == null || (dueKeyWrapper?.IntKeys != null && dueKeyWrapper.IntKeys.Length < 1))
                        {
                            throw new Core.Exception.FwkException("ErroreGenerico", $"Cassa non trovata per l'IdCloud {idCloudCassa}");
                        }
                        iddueCasse.Add(new Tuple<long, int>(idCloudCassa.Value, dueKeyWrapper.IntKeys[0]));
                    }
                }
            }

            // The read warehouse must be among the warehouses referenced by the downloaded
            // options. Example: MagazzinoIdLettura is 500 and the options reference cloud
            // warehouses 500 and 501, mapped to local keys 3 and 7. This gives 3, and the delete
            // below targets local warehouse 3. If no option references 500, including when nothing
            // was downloaded, it throws here.
            int? iddueMagazzino = iddueMagazzini.FirstOrDefault(x => x.Item1 == tabOpzioniChangeTrackingInputObject.MagazzinoIdLettura)?.Item2;
            if (!iddueMagazzino.HasValue)
            {
                throw new Core.Exception.FwkException("ErroreGenerico", $"Magazzino non trovato per l'IdCloud {tabOpzioniChangeTrackingInputObject.MagazzinoIdLettura}");
            }

            // Only option rows of the read warehouse's local key are removed; rows of other
            // warehouses stay in place.
            string query =
            @" 
                            DELETE FROM tabOpzioni
                            WHERE IdMagazzino = @idMagazzino;";

            // The parameter carries the local integer key resolved above, not the cloud
            // identifier.
            List<SqlParameter> sqlParameters = new List<SqlParameter>
            {
                new SqlParameter("@idMagazzino", System.Data.SqlDbType.Int) { Value = iddueMagazzino },
            };

            // The scope is completed only after every insert. If any statement throws before
            // Complete, disposing the scope aborts the ambient transaction instead of committing
            // it.
            using (var transactionScope = new TransactionScope())
            {
                // Deletes run in the order options, non-clonable keys, descriptions, each through its
                // own ExecuteQuery call, inside the transaction that also holds the inserts.
                ExecuteQuery(query, sqlParameters.ToArray());

                // Unlike the options delete, this statement and the next one have no WHERE clause.
                // Every non-clonable key and every description row is removed, whichever warehouse
                // is being restored.
                ExecuteQuery("DELETE FROM tabOpzioniNonClonabili;", new List<SqlParameter>().ToArray());

                ExecuteQuery("DELETE FROM tabOpzioniDescrizione;", new List<SqlParameter>().ToArray());

                // Every downloaded option row is inserted, whether or not it belongs to the read
                // warehouse. A row of another warehouse is therefore added next to the local rows
                // that the filtered delete left in place.
                if (tabOpzioniResponseObject?.TabOpzioni != null && tabOpzioniResponseObject.TabOpzioni.Any())
                {
                    foreach (TabOpzioni tabOpzioni in tabOpzioniResponseObject.TabOpzioni)
                    {
                        // A null reference on the option finds no pair, because comparing a long
                        // with a null long? is false. The local key then stays null and is written
                        // as DBNull; for example, an option with CassaId null gets a null idCassa.
                        int? iddueLocalMagazzino = iddueMagazzini.FirstOrDefault(x => x.Item1 == tabOpzioni.MagazzinoId)?.Item2;
                        int? iddueLocalCassa = iddueCasse.FirstOrDefault(x => x.Item1 == tabOpzioni.CassaId)?.Item2;
                        int? iddueLocalPostazione = idduePostazioni.FirstOrDefault(x => x.Item1 == tabOpzioni.PostazioneId)?.Item2;
                        int? iddueLocalUtente = iddueUtenti.FirstOrDefault(x => x.Item1 == tabOpzioni.UtenteId)?.Item2;

                        // Each option row is inserted inside the restore's transaction, so a failure
                        // part way rolls back the earlier rows and the deletes above. The change
                        // tracking context marks these writes as
                        // coming from the download, so they can be told apart from local edits.
                        // GetNewId supplies the local ID, while the cloud identifier is kept in
                        // IdCloud.
                        query =
                            @" 

                            BEGIN TRAN SyncToolICT
                                DECLARE @idTabTipologiaPagamenti INT;
                                EXEC [dbo].[GetNewId] 'dbo', 'tabOpzioni', 'ID',  1, @idTabTipologiaPagamenti OUTPUT;

                                DECLARE @context varbinary(128) = CONVERT(VARBINARY(128), N'VelroVel.Cloud.Porting.Download');
                                WITH CHANGE_TRACKING_CONTEXT (@context) 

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
                                           ,@idMagazzino
                                           ,@idCassa
                                           ,@idUtente
                                           ,@valoreOpzione
                                           ,GETDATE()
                                           ,'VelroVel.Cloud.Porting.RestClient'
                                           ,@idPostazione
                                           ,@idCloud);

                            COMMIT TRAN SyncToolICT";

                        // Null strings and nullable keys become DBNull.Value. @idCloud takes the
                        // cloud row's Id, so the local row keeps a link to its cloud source while
                        // ID comes from GetNewId.
                        sqlParameters = new List<SqlParameter>
                        {
                            new SqlParameter("@chiaveOpzione", System.Data.SqlDbType.NVarChar) { Value = tabOpzioni.ChiaveOpzione ?? (object)DBNull.Value },
                            new SqlParameter("@idMagazzino", System.Data.SqlDbType.Int) { Value = iddueLocalMagazzino ?? (object)DBNull.Value },
                            new SqlParameter("@idCassa", System.Data.SqlDbType.Int) { Value = iddueLocalCassa ?? (object)DBNull.Value },
                            new SqlParameter("@idUtente", System.Data.SqlDbType.Int) { Value = iddueLocalUtente ?? (object)DBNull.Value },
                            new SqlParameter("@valoreOpzione", System.Data.SqlDbType.NVarChar) { Value = tabOpzioni.ValoreOpzione ?? (object)DBNull.Value },
                            new SqlParameter("@idPostazione", System.Data.SqlDbType.Int) { Value = iddueLocalPostazione ?? (object)DBNull.Value },
                            new SqlParameter("@idCloud", System.Data.SqlDbType.BigInt) { Value = tabOpzioni.Id }
                        };

                        // The query text and parameter list are rebuilt for each row, and each row
                        // is sent as its own statement batch.
                        ExecuteQueryClean(query, sqlParameters.ToArray());
                    }
                }

                if (tabOpzioniResponseObject?.TabOpzioniDescrizione != null && tabOpzioniResponseObject.TabOpzioniDescrizione.Any())
                {
                    foreach (TabOpzioniDescrizione tabOpzioniDescrizione in tabOpzioniResponseObject.TabOpzioniDescrizione)
                    {
                        // Unlike the tabOpzioni insert, no ID is obtained through GetNewId here
                        // and the column list omits ID. The cloud Id is kept only in IdCloud.
                        query =
                                @" 

                            BEGIN TRAN SyncToolICT

                                DECLARE @context varbinary(128) = CONVERT(VARBINARY(128), N'VelroVel.Cloud.Porting.Download');
                                WITH CHANGE_TRACKING_CONTEXT (@context) 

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
                                           ,@idCloud);

                            COMMIT TRAN SyncToolICT";

                        // DataTypeOpzione is nullable and becomes DBNull when missing, like the
                        // string fields. Area, Gruppo and SottoGruppo are copied unchanged from
                        // the cloud row.
                        sqlParameters = new List<SqlParameter>
                        {
                            new SqlParameter("@chiaveOpzione", System.Data.SqlDbType.NVarChar) { Value = tabOpzioniDescrizione.ChiaveOpzione ?? (object)DBNull.Value },
                            new SqlParameter("@dataTypeOpzione", System.Data.SqlDbType.Int) { Value = tabOpzioniDescrizione.DataTypeOpzione ?? (object)DBNull.Value },
                            new SqlParameter("@area", System.Data.SqlDbType.NVarChar) { Value = tabOpzioniDescrizione.Area ?? (object)DBNull.Value },
                            new SqlParameter("@gruppo", System.Data.SqlDbType.NVarChar) { Value = tabOpzioniDescrizione.Gruppo ?? (object)DBNull.Value },
                            new SqlParameter("@sottoGruppo", System.Data.SqlDbType.NVarChar) { Value = tabOpzioniDescrizione.SottoGruppo ?? (object)DBNull.Value },
                            new SqlParameter("@descrizione", System.Data.SqlDbType.NVarChar) { Value = tabOpzioniDescrizione.Descrizione ?? (object)DBNull.Value },
                            new SqlParameter("@idCloud", System.Data.SqlDbType.BigInt) { Value = tabOpzioniDescrizione.Id }
                        };

                        ExecuteQueryClean(query, sqlParameters.ToArray());
                    }
                }

                // Non-clonable keys are inserted last, after the descriptions, although they were
                // deleted before them. Each row carries only its key, the creation date, the fixed
                // user text and its cloud Id.
                if (tabOpzioniResponseObject?.TabOpzioniNonClonabili != null && tabOpzioniResponseObject.TabOpzioniNonClonabili.Any())
                {
                    foreach (TabOpzioniNonClonabili tabOpzioniNonClonabili in tabOpzioniResponseObject.TabOpzioniNonClonabili)
                    {
                        query =
                                @" 

                            BEGIN TRAN SyncToolICT

                                DECLARE @context varbinary(128) = CONVERT(VARBINARY(128), N'VelroVel.Cloud.Porting.Download');
                                WITH CHANGE_TRACKING_CONTEXT (@context) 

                                INSERT INTO tabOpzioniNonClonabili
                                           (ChiaveOpzione
                                           ,DataCreaz
                                           ,UtenteUltimoAccesso
                                           ,IdCloud)
                                     VALUES
                                           (@chiaveOpzione
                                           ,GETDATE()
                                           ,'VelroVel.Cloud.Porting.RestClient'
                                           ,@idCloud);

                            COMMIT TRAN SyncToolICT";

                        // Only the key and the cloud identifier are parameters; the date and user
                        // columns are set in the SQL text itself.
                        sqlParameters = new List<SqlParameter>
                        {
                            new SqlParameter("@chiaveOpzione", System.Data.SqlDbType.NVarChar) { Value = tabOpzioniNonClonabili.ChiaveOpzione ?? (object)DBNull.Value },
                            new SqlParameter("@idCloud", System.Data.SqlDbType.BigInt) { Value = tabOpzioniNonClonabili.Id }
                        };

                        ExecuteQueryClean(query, sqlParameters.ToArray());
                    }
                }
                // Reached only if every delete and insert returned without throwing; the commit
                // itself happens when the using block disposes the scope.
                transactionScope.Complete();
            }

            // Runs after the scope is disposed, so it is skipped whenever a lookup, delete, insert
            // or the commit throws. It is called with null as its argument.
            _bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingClonaRipristinaOpzioniDueJsonUpdate(null);
        }
    }
}
