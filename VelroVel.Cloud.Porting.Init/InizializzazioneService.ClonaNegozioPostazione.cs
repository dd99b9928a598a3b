/*
 * Copies option settings from a source store, or a single station of it, on the remote service
 * into the local database. Each method maps the cloud write IDs to local integer keys through the
 * porting services' GetChiaveTabellaDueFromIdCloud and fetches the options from
 * _bootstrapPortingUploadRestService. Then, inside one TransactionScope, it deletes the matching
 * local tabOpzioni rows and all of tabOpzioniNonClonabili and tabOpzioniDescrizione, and inserts
 * the fetched rows through ExecuteQueryClean. After the scope is disposed, each method calls the
 * service's update method with null. The two methods differ only in the station key lookup, the
 * delete filter and the idPostazione value they write.
 */
using VelroVel.Cloud.Core.Entities.Due;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using System;
using System.Linq;

namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        #region Metodi Pubblici

        /// <summary>
        /// Clones the options of the store being read into the local store given by
        /// MagazzinoIdScrittura. The local rows are deleted first, then rebuilt from the service
        /// response, then the service is notified. The deletes and inserts run in one transaction,
        /// so a failure partway leaves the local options as they were.
        /// </summary>
        public void ClonaNegozio(TabOpzioniChangeTrackingInputObject tabOpzioniChangeTrackingInputObject)
        {
            // Validation runs before any lookup or service call. The null check on
            // MagazzinoIdScrittura is also what keeps the (long) cast of the nullable value below
            // from throwing.
            if (tabOpzioniChangeTrackingInputObject == null || tabOpzioniChangeTrackingInputObject.MagazzinoIdScrittura == null)
                throw new Core.Exception.FwkException("ErroreGenerico", "Valorizzare il magazzino di scrittura.");

            TabMagazziniPortingService tabMagazziniPortingService = new TabMagazziniPortingService(OptionManagerIdentifier);

            // Only the write store is translated to a local key; the read-side IDs go to the
            // service unchanged.
            DueKeyWrapper chiaveDueMagazzino = tabMagazziniPortingService.GetChiaveTabellaDueFromIdCloud((long)tabOpzioniChangeTrackingInputObject.MagazzinoIdScrittura);
            // Because && binds tighter than ||, this throws when the wrapper is null (the ?. then
            // yields a null IntKeys), when IntKeys is null, or when IntKeys is empty. For example,
            // IntKeys [] throws and IntKeys [42] passes.
            if (chiaveDueMagazzino?.IntKeys == null || chiaveDueMagazzino?.IntKeys != null && chiaveDueMagazzino.IntKeys.Length < 1)
                throw new Core.Exception.FwkException("ErroreGenerico", string.Format("Magazzino non trovato per l'IdCloud {0}", tabOpzioniChangeTrackingInputObject?.MagazzinoIdScrittura));

            // Only the first integer key is used. After the check above, both the wrapper and that
            // element exist, so the value here is never null despite the int? type; with IntKeys
            // [42] it is 42.
            int? idMagazzinoScrittura = chiaveDueMagazzino?.IntKeys[0];

            // The fetch happens before the transaction opens, so a failing service call throws
            // before any local row is deleted. Only the read company and read store are sent.
            TabOpzioniResponseObject tabOpzioniResponseObject = this._bootstrapPortingUploadRestService.GetTabOpzioniClonaNegozio(
                new TabOpzioniClonaNegozioInputObject()
                {
                    AziendaLetturaId = tabOpzioniChangeTrackingInputObject.AziendaLetturaId,
                    MagazzinoIdLettura = tabOpzioniChangeTrackingInputObject.MagazzinoIdLettura
                });

            // The filter matches store-level option rows only. Rows of the same store that carry a
            // cassa, utente or postazione are kept; for example, a row with idMagazzino 42 and
            // idPostazione 3 survives.
            string queryClean = " \r\n                            DELETE FROM tabOpzioni\r\n                            WHERE idMagazzino = @idMagazzino AND\r\n                                  idCassa IS NULL AND\r\n                                  idUtente IS NULL AND\r\n                                  idPostazione IS NULL;";
            var parametersClean = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>
                        {
                            new System.Data.SqlClient.SqlParameter("@idMagazzino", System.Data.SqlDbType.Int)
                            {
                                // The value has no DBNull fallback because the key check above
                                // guarantees it is set.
                                Value = idMagazzinoScrittura
                            }
                        };

            using (var transactionScope = new System.Transactions.TransactionScope())
            {
                // The delete has to come before the inserts. The inserted rows have idCassa,
                // idUtente and idPostazione NULL, so running this delete afterwards would erase
                // them.
                this.ExecuteQueryClean(queryClean, parametersClean.ToArray());

                // These two tables are cleared entirely rather than filtered by store, so their
                // content after the call is just the service response. An empty parameter array is
                // passed because the statements take no parameters.
                this.ExecuteQueryClean("DELETE FROM tabOpzioniNonClonabili;", new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>().ToArray());
                this.ExecuteQueryClean("DELETE FROM tabOpzioniDescrizione;", new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>().ToArray());

                // When the response or this list is null or empty, the block is skipped, but the
                // deletes above still run, so no store-level option rows remain for the write
                // store.
                if (tabOpzioniResponseObject?.TabOpzioni != null && tabOpzioniResponseObject.TabOpzioni.Any())
                {
                    // Each option is sent as its own INSERT batch. An exception on any row leaves
                    // Complete unreached.
                    foreach (var tabOpzioni in tabOpzioniResponseObject.TabOpzioni)
                    {
                        // The row ID comes from the stored procedure GetNewId through an output
                        // variable declared in the same batch, not from an identity column. cassa,
                        // utente, postazione and IdCloud are written as NULL, which keeps the new
                        // rows inside the delete filter on a later clone. DataCreaz takes the
                        // server time and utenteUltimoAccesso a fixed literal.
                        string query = " \r\n                                DECLARE @idTabTipologiaPagamenti INT;\r\n                                EXEC [dbo].[GetNewId] 'dbo', 'tabOpzioni', 'ID',  1, @idTabTipologiaPagamenti OUTPUT;\r\n\r\n                                INSERT INTO tabOpzioni\r\n                                           (ID\r\n                                           ,ChiaveOpzione\r\n                                           ,idMagazzino\r\n                                           ,idCassa\r\n                                           ,idUtente\r\n                                           ,ValoreOpzione\r\n                                           ,DataCreaz\r\n                                           ,utenteUltimoAccesso\r\n                                           ,idPostazione\r\n                                           ,IdCloud)\r\n                                     VALUES\r\n                                           (@idTabTipologiaPagamenti\r\n                                           ,@chiaveOpzione\r\n                                           ,@idMagazzino\r\n                                           ,NULL\r\n                                           ,NULL\r\n                                           ,@valoreOpzione\r\n                                           ,GETDATE()\r\n                                           ,'VelroVel.Cloud.Porting.RestClient'\r\n                                           ,NULL\r\n                                           ,NULL);";

                        var parameters = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>
                            {
                                new System.Data.SqlClient.SqlParameter("@chiaveOpzione", System.Data.SqlDbType.NVarChar)
                                {
                                    // Casting to object lets ?? substitute DBNull.Value, which
                                    // SqlClient sends as SQL NULL; a null Value is treated by
                                    // SqlClient as a parameter that was not supplied.
                                    Value = (object)tabOpzioni.ChiaveOpzione ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@idMagazzino", System.Data.SqlDbType.Int)
                                {
                                    Value = (object)idMagazzinoScrittura ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@valoreOpzione", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioni.ValoreOpzione ?? DBNull.Value
                                }
                            };


                        this.ExecuteQueryClean(query, parameters.ToArray());
                    }
                }

                // Description rows carry no store or station column, which matches the table-wide
                // delete done earlier.
                if (tabOpzioniResponseObject?.TabOpzioniDescrizione != null && tabOpzioniResponseObject.TabOpzioniDescrizione.Any())
                {
                    foreach (var tabOpzioniDescrizione in tabOpzioniResponseObject.TabOpzioniDescrizione)
                    {
                        // This insert supplies no ID column, so unlike tabOpzioni it needs no
                        // GetNewId call.
                        string query = " \r\n                                INSERT INTO tabOpzioniDescrizione\r\n                                           (ChiaveOpzione\r\n                                           ,DataTypeOpzione\r\n                                           ,Area\r\n                                           ,Gruppo\r\n                                           ,SottoGruppo\r\n                                           ,Descrizione\r\n                                           ,DataCreaz\r\n                                           ,UtenteUltimoAccesso\r\n                                           ,IdCloud)\r\n                                     VALUES\r\n                                           (@chiaveOpzione\r\n                                           ,@dataTypeOpzione\r\n                                           ,@area\r\n                                           ,@gruppo\r\n                                           ,@sottoGruppo\r\n                                           ,@descrizione\r\n                                           ,GETDATE()\r\n                                           ,'VelroVel.Cloud.Porting.RestClient'\r\n                                           ,NULL);";

                        var parameters = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>
                            {
                                new System.Data.SqlClient.SqlParameter("@chiaveOpzione", System.Data.SqlDbType.NVarChar)
                                {
                                    // DataTypeOpzione is bound as Int and every other column as
                                    // NVarChar; each null value becomes SQL NULL through the same
                                    // object cast.
                                    Value = (object)tabOpzioniDescrizione.ChiaveOpzione ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@dataTypeOpzione", System.Data.SqlDbType.Int)
                                {
                                    Value = (object)tabOpzioniDescrizione.DataTypeOpzione ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@area", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniDescrizione.Area ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@gruppo", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniDescrizione.Gruppo ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@sottoGruppo", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniDescrizione.SottoGruppo ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@descrizione", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniDescrizione.Descrizione ?? DBNull.Value
                                }
                            };


                        this.ExecuteQueryClean(query, parameters.ToArray());
                    }
                }

                // Only the option key is stored for each non-clonable entry, with the same fixed
                // creation fields as the other inserts.
                if (tabOpzioniResponseObject?.TabOpzioniNonClonabili != null && tabOpzioniResponseObject.TabOpzioniNonClonabili.Any())
                {
                    foreach (var tabOpzioniNonClonabili in tabOpzioniResponseObject.TabOpzioniNonClonabili)
                    {
                        string query = " \r\n                                INSERT INTO tabOpzioniNonClonabili\r\n                                           (ChiaveOpzione\r\n                                           ,DataCreaz\r\n                                           ,UtenteUltimoAccesso\r\n                                           ,IdCloud)\r\n                                     VALUES\r\n                                           (@chiaveOpzione\r\n                                           ,GETDATE()\r\n                                           ,'VelroVel.Cloud.Porting.RestClient'\r\n                                           ,NULL);";

                        var parameters = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>
                            {
                                new System.Data.SqlClient.SqlParameter("@chiaveOpzione", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniNonClonabili.ChiaveOpzione ?? DBNull.Value
                                }
                            };


                        this.ExecuteQueryClean(query, parameters.ToArray());
                    }
                }
                // This marks the scope for commit; the commit itself happens when the using block
                // disposes the scope. An exception from any delete or insert above skips this
                // line.
                transactionScope.Complete();
            }

            // This call is reached only after the scope has been disposed without error, so it
            // runs outside the local transaction. If it throws, the local changes are already
            // committed.
            this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingClonaRipristinaOpzioniDueJsonUpdate(null);
        }

        /// <summary>
        /// Follows the same flow as ClonaNegozio but for one station. It requires both
        /// MagazzinoIdScrittura and PostazioneIdScrittura, sends the read station to the service,
        /// and deletes and writes only rows whose idPostazione is the station's local key.
        /// Store-level rows with a NULL idPostazione are left untouched.
        /// </summary>
        public void ClonaPostazione(TabOpzioniChangeTrackingInputObject tabOpzioniChangeTrackingInputObject)
        {
            // The store ID is checked before anything else; the null check also keeps the (long)
            // cast below from throwing.
            if (tabOpzioniChangeTrackingInputObject == null || tabOpzioniChangeTrackingInputObject.MagazzinoIdScrittura == null)
                throw new Core.Exception.FwkException("ErroreGenerico", "Valorizzare il magazzino di scrittura.");

            TabMagazziniPortingService tabMagazziniPortingService = new TabMagazziniPortingService(OptionManagerIdentifier);

            DueKeyWrapper chiaveDueMagazzino = tabMagazziniPortingService.GetChiaveTabellaDueFromIdCloud((long)tabOpzioniChangeTrackingInputObject.MagazzinoIdScrittura);
            // The same rule applies as in ClonaNegozio: a null wrapper, or a null or empty
            // IntKeys, throws.
            if (chiaveDueMagazzino?.IntKeys == null || chiaveDueMagazzino?.IntKeys != null && chiaveDueMagazzino.IntKeys.Length < 1)
                throw new Core.Exception.FwkException("ErroreGenerico", string.Format("Magazzino non trovato per l'IdCloud {0}", tabOpzioniChangeTrackingInputObject?.MagazzinoIdScrittura));

            int? idMagazzinoScrittura = chiaveDueMagazzino?.IntKeys[0];

            // The station check comes after the store lookup, so a missing station is reported
            // only once the store has resolved. Both lookups finish before the service fetch.
            if (tabOpzioniChangeTrackingInputObject == null || tabOpzioniChangeTrackingInputObject.PostazioneIdScrittura == null)
                throw new Core.Exception.FwkException("ErroreGenerico", "Valorizzare la postazione di scrittura.");

            TabPostazioniPortingService tabPostazioniPortingService = new TabPostazioniPortingService(OptionManagerIdentifier);

            // The cloud station ID is mapped to a local key through a separate porting service, in
            // the same way as the store.
            DueKeyWrapper chiaveDuePostazione = tabPostazioniPortingService.GetChiaveTabellaDueFromIdCloud((long)tabOpzioniChangeTrackingInputObject.PostazioneIdScrittura);
            // A null wrapper, or a null or empty IntKeys, throws. For example, IntKeys [7] gives
            // idPostazioneScrittura 7.
            if (chiaveDuePostazione?.IntKeys == null || chiaveDuePostazione?.IntKeys != null && chiaveDuePostazione.IntKeys.Length < 1)
                throw new Core.Exception.FwkException("ErroreGenerico", string.Format("Postazione non trovata per l'IdCloud {0}", tabOpzioniChangeTrackingInputObject?.PostazioneIdScrittura));

            int? idPostazioneScrittura = chiaveDuePostazione?.IntKeys[0];

            // The service field is accessed with ?. here, so if it is null the response is null
            // and every insert block below is skipped while the deletes still run. The read
            // company, read store and read station are all sent.
            TabOpzioniResponseObject tabOpzioniResponseObject = this._bootstrapPortingUploadRestService?.GetTabOpzioniClonaPostazione(
                new TabOpzioniClonaPostazioneInputObject()
                {
                    AziendaLetturaId = tabOpzioniChangeTrackingInputObject.AziendaLetturaId,
                    MagazzinoIdLettura = tabOpzioniChangeTrackingInputObject.MagazzinoIdLettura,
                    PostazioneIdLettura = tabOpzioniChangeTrackingInputObject.PostazioneIdLettura
                });

            // With idMagazzino 42 and idPostazione 7, only rows for station 7 of store 42 with a
            // NULL cassa and utente are deleted. Store-level rows with a NULL idPostazione do not
            // satisfy = and are kept.
            string queryClean = " \r\n                            DELETE FROM tabOpzioni\r\n                            WHERE idMagazzino = @idMagazzino AND\r\n                                  idCassa IS NULL AND\r\n                                  idUtente IS NULL AND\r\n                                  idPostazione = @idPostazione;";
            var parametersClean = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>
                        {
                            new System.Data.SqlClient.SqlParameter("@idMagazzino", System.Data.SqlDbType.Int)
                            {
                                // Neither key has a DBNull fallback because the checks above
                                // guarantee both are set.
                                Value = idMagazzinoScrittura
                            },
                            new System.Data.SqlClient.SqlParameter("@idPostazione", System.Data.SqlDbType.Int)
                            {
                                Value = idPostazioneScrittura
                            }
                        };

            // As in ClonaNegozio, disposing the scope without Complete rolls back the work
            // ExecuteQueryClean does inside it.
            using (var transactionScope = new System.Transactions.TransactionScope())
            {
                // The delete has to come first: the inserted rows carry the same store and station
                // keys and would otherwise match this filter.
                this.ExecuteQueryClean(queryClean, parametersClean.ToArray());

                // These tables are cleared entirely here too, so a station clone also replaces the
                // descriptions and non-clonable keys as a whole, not just for this station.
                this.ExecuteQueryClean("DELETE FROM tabOpzioniNonClonabili;", new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>().ToArray());
                this.ExecuteQueryClean("DELETE FROM tabOpzioniDescrizione;", new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>().ToArray());

                if (tabOpzioniResponseObject?.TabOpzioni != null && tabOpzioniResponseObject.TabOpzioni.Any())
                {
                    foreach (var tabOpzioni in tabOpzioniResponseObject.TabOpzioni)
                    {
                        // This is the same insert as the store clone except that idPostazione
                        // receives the station key, which places the new rows under the delete
                        // filter above on the next run.
                        string query = " \r\n\r\n                                DECLARE @idTabTipologiaPagamenti INT;\r\n                                EXEC [dbo].[GetNewId] 'dbo', 'tabOpzioni', 'ID',  1, @idTabTipologiaPagamenti OUTPUT;\r\n\r\n                                INSERT INTO tabOpzioni\r\n                                           (ID\r\n                                           ,ChiaveOpzione\r\n                                           ,idMagazzino\r\n                                           ,idCassa\r\n                                           ,idUtente\r\n                                           ,ValoreOpzione\r\n                                           ,DataCreaz\r\n                                           ,utenteUltimoAccesso\r\n                                           ,idPostazione\r\n                                           ,IdCloud)\r\n                                     VALUES\r\n                                           (@idTabTipologiaPagamenti\r\n                                           ,@chiaveOpzione\r\n                                           ,@idMagazzino\r\n                                           ,NULL\r\n                                           ,NULL\r\n                                           ,@valoreOpzione\r\n                                           ,GETDATE()\r\n                                           ,'VelroVel.Cloud.Porting.RestClient'\r\n                                           ,@idPostazione\r\n                                           ,NULL);";

                        var parameters = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>
                            {
                                new System.Data.SqlClient.SqlParameter("@chiaveOpzione", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioni.ChiaveOpzione ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@idMagazzino", System.Data.SqlDbType.Int)
                                {
                                    Value = (object)idMagazzinoScrittura ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@valoreOpzione", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioni.ValoreOpzione ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@idPostazione", System.Data.SqlDbType.Int)
                                {
                                    Value = (object)idPostazioneScrittura ?? DBNull.Value
                                }
                            };


                        // Each option is inserted as its own batch inside the scope; a failure on
                        // any row skips Complete.
                        this.ExecuteQueryClean(query, parameters.ToArray());
                    }
                }

                if (tabOpzioniResponseObject?.TabOpzioniDescrizione != null && tabOpzioniResponseObject.TabOpzioniDescrizione.Any())
                {
                    foreach (var tabOpzioniDescrizione in tabOpzioniResponseObject.TabOpzioniDescrizione)
                    {
                        // Descriptions are not tied to a station, so this insert is identical to
                        // the store clone's.
                        string query = " \r\n\r\n                                INSERT INTO tabOpzioniDescrizione\r\n                                           (ChiaveOpzione\r\n                                           ,DataTypeOpzione\r\n                                           ,Area\r\n                                           ,Gruppo\r\n                                           ,SottoGruppo\r\n                                           ,Descrizione\r\n                                           ,DataCreaz\r\n                                           ,UtenteUltimoAccesso\r\n                                           ,IdCloud)\r\n                                     VALUES\r\n                                           (@chiaveOpzione\r\n                                           ,@dataTypeOpzione\r\n                                           ,@area\r\n                                           ,@gruppo\r\n                                           ,@sottoGruppo\r\n                                           ,@descrizione\r\n                                           ,GETDATE()\r\n                                           ,'VelroVel.Cloud.Porting.RestClient'\r\n                                           ,NULL);";

                        var parameters = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>
                            {
                                new System.Data.SqlClient.SqlParameter("@chiaveOpzione", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniDescrizione.ChiaveOpzione ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@dataTypeOpzione", System.Data.SqlDbType.Int)
                                {
                                    Value = (object)tabOpzioniDescrizione.DataTypeOpzione ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@area", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniDescrizione.Area ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@gruppo", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniDescrizione.Gruppo ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@sottoGruppo", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniDescrizione.SottoGruppo ?? DBNull.Value
                                },
                                new System.Data.SqlClient.SqlParameter("@descrizione", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniDescrizione.Descrizione ?? DBNull.Value
                                }
                            };


                        this.ExecuteQueryClean(query, parameters.ToArray());
                    }
                }

                if (tabOpzioniResponseObject?.TabOpzioniNonClonabili != null && tabOpzioniResponseObject.TabOpzioniNonClonabili.Any())
                {
                    foreach (var tabOpzioniNonClonabili in tabOpzioniResponseObject.TabOpzioniNonClonabili)
                    {
                        // Only the option key is stored, with the same fixed creation fields.
                        string query = " \r\n\r\n                                INSERT INTO tabOpzioniNonClonabili\r\n                                           (ChiaveOpzione\r\n                                           ,DataCreaz\r\n                                           ,UtenteUltimoAccesso\r\n                                           ,IdCloud)\r\n                                     VALUES\r\n                                           (@chiaveOpzione\r\n                                           ,GETDATE()\r\n                                           ,'VelroVel.Cloud.Porting.RestClient'\r\n                                           ,NULL);";

                        var parameters = new System.Collections.Generic.List<System.Data.SqlClient.SqlParameter>
                            {
                                new System.Data.SqlClient.SqlParameter("@chiaveOpzione", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = (object)tabOpzioniNonClonabili.ChiaveOpzione ?? DBNull.Value
                                }
                            };


                        this.ExecuteQueryClean(query, parameters.ToArray());
                    }
                }
                // Commit happens when the using block disposes the scope; any exception above
                // skips this line.
                transactionScope.Complete();
            }

            // The service is notified with null only after the local transaction has ended, so a
            // failure here does not undo the cloned rows.
            this._bootstrapPortingUploadRestService.UpdateVelroVelCloudPortingClonaRipristinaOpzioniDueJsonUpdate(null);
        }

        #endregion
    }
}
