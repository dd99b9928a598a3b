/*
 * Fills in missing IdCloud values in four local lookup tables (currencies, VAT rates, units of
 * measure, document reasons) by matching each row's key against cloud records fetched through the
 * download REST service. Each match is written by ExecuteQuerySistemaTabella as its own statement,
 * on a fresh connection, inside a named transaction. The file also holds checks on the current
 * warehouse's settings for EasyPos layout and page mirroring, loads the menu page ids to leave out
 * of upload, and derives the digital receipt URL template from the Web API host.
 * SyncronizationSuccess closes a sync: it persists first-run config, clears the stored error and
 * lowers IsProgramRestarted. While that flag is set, the IdCloud repair runs; once it is cleared,
 * the repair is skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using VelroVel.Cloud.Core.Entities.Porting;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        /// <summary>
        /// Returns the IsExcluded value of the exclusion schema whose Name contains the given text,
        /// read from due_sync.SyncToolHooksExclusionsSchemas. It stays false when no row matches.
        /// If several rows match, every row is read and the last non-null value wins, since each
        /// read overwrites the flag.
        /// </summary>
        private bool HasSchemaEsclusioneRibaltamentoPietanze()
        {
            //verifico la presenza dello schema
            bool schema = false;

            using (SqlConnection sql = new SqlConnection(new BaseDALService(OptionManagerIdentifier).ConnectionString))
            {
                sql.Open();

                using (SqlCommand cmd = sql.CreateCommand())
                {
                    cmd.CommandText = $@" SELECT IsExcluded
                                                        FROM due_sync.SyncToolHooksExclusionsSchemas 
                                                        where Name like '%Ristorazione con ribaltamento pietanze CLIENT%'";
                    cmd.CommandType = CommandType.Text;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var drIdValute = dr["IsExcluded"];
                            if (drIdValute != DBNull.Value)
                            {
                                schema = (Boolean)drIdValute;
                            }
                        }
                    }
                }
            }
            return schema;
        }

        public void SistemaIdCloudVuotiSuTabellaDueDistribuite()
        {
            // The repair runs only after a restart. SyncronizationSuccess sets IsProgramRestarted
            // to false at its end, so later calls in the same run return here without querying
            // anything.
            if (!IsProgramRestarted)
            {
                return;
            }
            // Each table is handled independently, with its own query and its own REST download.
            // An exception from any of them is not caught here, so it stops the tables that follow
            // it.
            SistemaTabValute();
            SistemaTabAliquoteIva();
            SistemaTabUM();
            SistemaTabCausali();
        }
        /// <summary>
        /// Phase one reads every tabValute row with a null IdCloud into DTOs. Phase two looks up
        /// the matching cloud currency by its link key and writes that record's Id back, one row at
        /// a time.
        /// </summary>
        public void SistemaTabValute()
        {
            //prelevo tutte le valute da sistemare
            List<TabValuteDto> valuteDaSistemare = new List<TabValuteDto>();
            // A single DTO is filled per row and replaced after it is added to the list. Without
            // the replacement, every list entry would point to the same object and would hold only
            // the last row's values.
            TabValuteDto tabValutaSingolaDto = new TabValuteDto();

            using (SqlConnection sql = new SqlConnection(new BaseDALService(OptionManagerIdentifier).ConnectionString))
            {
                sql.Open();

                using (SqlCommand cmd = sql.CreateCommand())
                {
                    cmd.CommandText = $@" SELECT *
                                                        FROM tabValute 
                                                        where IdCloud IS NULL";
                    cmd.CommandType = CommandType.Text;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var drIdValuta = dr["idValuta"];

                            if (drIdValuta != DBNull.Value)
                            {
                                // A null column leaves the DTO default in place: IdValuta 0,
                                // Valuta null. A null Valuta formats to the bare key
                                // "tabValute.Valuta:".
                                tabValutaSingolaDto.IdValuta = (int)drIdValuta;
                            }

                            var drValuta = dr["Valuta"];

                            if (drValuta != DBNull.Value)
                            {
                                tabValutaSingolaDto.Valuta = (string)drValuta;
                            }
                            valuteDaSistemare.Add(tabValutaSingolaDto);
                            tabValutaSingolaDto = new TabValuteDto();
                        }
                    }
                }
            }

            //Cicla su tutte le valute da sistemare
            if (valuteDaSistemare.Any())
            {
                // The REST service is called only when at least one row needs fixing. The
                // null-conditional call yields null when the service field is null, and the check
                // below then skips all updates.
                var listValutaDtoChiaveRaccordo = _bootstrapPortingDownloadRestService?.GetAllValutaDtoFromAziendaRoot();
                // Inside the interpolated string, the doubled braces produce a literal "{0}"
                // placeholder that string.Format fills later. For example, a currency EUR gives
                // the key "tabValute.Valuta:EUR".
                var chiaveRaccordo = $"tabValute.Valuta:{{0}}";
                if (listValutaDtoChiaveRaccordo != null && listValutaDtoChiaveRaccordo.Any())
                {
                    foreach (var tabValutaSingola in valuteDaSistemare)
                    {
                        string ChiaveRaccordoFormattata = string.Format(chiaveRaccordo, tabValutaSingola.Valuta);
                        var valutaDto = new VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta.ValutaDto();
                        // The comparison is exact and case-sensitive. If several cloud records
                        // share a key, the first one in the downloaded list is used. A local row
                        // with no match keeps its null IdCloud, and the next repair run tries it
                        // again.
                        valutaDto = listValutaDtoChiaveRaccordo.Where(x => x.ChiaveRaccordo == ChiaveRaccordoFormattata).FirstOrDefault();

                        if (valutaDto != null)
                        {
                            var idCloud = valutaDto.Id.Value;

                            string commandText = $@" 
                                UPDATE tabValute
                                SET IdCloud = @idCloud
                                WHERE idValuta = @idValuta";

                            List<SqlParameter> sqlParameters = new List<SqlParameter>()
                            {
                                new SqlParameter("@idCloud", SqlDbType.Int)
                                {
                                    Value = idCloud
                                },
                                new SqlParameter("@idValuta", SqlDbType.BigInt)
                                {
                                    Value = tabValutaSingola.IdValuta
                                }
                            };

                            // Each update opens its own connection and transaction. An exception
                            // thrown here is not caught, so it ends the loop and leaves the
                            // remaining currencies unset.
                            this.ExecuteQuerySistemaTabella(commandText, sqlParameters.ToArray());

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same two-phase pattern as SistemaTabValute, but it collects only non-null
        /// Codice values. The key is "tabAliquoteIva.Codice:" followed by the code, and the update
        /// matches rows by Codice.
        /// </summary>
        public void SistemaTabAliquoteIva()
        {
            //prelevo tutti i codici aliquota da sistemare
            List<string> alicodSistemare = new List<string>();

            using (SqlConnection sql = new SqlConnection(new BaseDALService(OptionManagerIdentifier).ConnectionString))
            {
                sql.Open();

                using (SqlCommand cmd = sql.CreateCommand())
                {
                    cmd.CommandText = $@" SELECT *
                                                        FROM tabAliquoteIva 
                                                        where IdCloud IS NULL";
                    cmd.CommandType = CommandType.Text;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var drCodice = dr["Codice"];

                            if (drCodice != DBNull.Value)
                            {
                                // Rows with a null Codice are skipped. They could not be matched
                                // by a key or addressed by the WHERE clause anyway.
                                alicodSistemare.Add((string)drCodice);
                            }
                        }
                    }
                }
            }

            //Cicla su tutte i codici da sistemare
            if (alicodSistemare.Count > 0)
            {
                var listAliquoteIvaDtoChiaveRaccordo = _bootstrapPortingDownloadRestService?.GetAllImpostaDtoFromAziendaRoot();
                var chiaveRaccordo = $"tabAliquoteIva.Codice:{{0}}";
                // When the downloaded list is null or empty, no update runs. The rows keep a null
                // IdCloud for the next repair run.
                if (listAliquoteIvaDtoChiaveRaccordo != null && listAliquoteIvaDtoChiaveRaccordo.Any())
                {
                    foreach (var AliquotaIvaSingola in alicodSistemare)
                    {
                        string ChiaveRaccordoFormattata = string.Format(chiaveRaccordo, AliquotaIvaSingola);
                        var impostaDto = new VelroVel.Cloud.Core.Dto.Anagrafiche.Imposta.ImpostaDto();
                        impostaDto = listAliquoteIvaDtoChiaveRaccordo.Where(x => x.ChiaveRaccordo == ChiaveRaccordoFormattata).FirstOrDefault();

                        if (impostaDto != null)
                        {
                            var idCloud = impostaDto.Id.Value;

                            string commandText = $@" 
                                UPDATE tabAliquoteIva
                                SET IdCloud = @idCloud
                                WHERE Codice = @codice";

                            List<SqlParameter> sqlParameters = new List<SqlParameter>()
                            {
                                new SqlParameter("@idCloud", System.Data.SqlDbType.Int)
                                {
                                    Value = idCloud
                                },
                                new SqlParameter("@codice", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = AliquotaIvaSingola
                                }
                            };

                            // The WHERE clause uses Codice, so every local row sharing that code
                            // gets the same IdCloud in one statement.
                            this.ExecuteQuerySistemaTabella(commandText, sqlParameters.ToArray());

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same two-phase pattern for tabUM, with the key "tabUM.UM:" followed by the
        /// unit. For example, a unit KG is matched against "tabUM.UM:KG".
        /// </summary>
        public void SistemaTabUM()
        {
            //prelevo tutte le unita misura da sistemare
            List<string> UmSistemare = new List<string>();

            using (SqlConnection sql = new SqlConnection(new BaseDALService(OptionManagerIdentifier).ConnectionString))
            {
                sql.Open();

                using (SqlCommand cmd = sql.CreateCommand())
                {
                    cmd.CommandText = $@" SELECT *
                                                        FROM tabUM 
                                                        where IdCloud IS NULL";
                    cmd.CommandType = CommandType.Text;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var drCodice = dr["UM"];

                            if (drCodice != DBNull.Value)
                            {
                                UmSistemare.Add((string)drCodice);
                            }
                        }
                    }
                }
            }

            //Cicla su tutti i codici da sistemare
            if (UmSistemare.Any())
            {
                var listUMDtoChiaveRaccordo = _bootstrapPortingDownloadRestService?.GetAllUnitaMisuraDtoFromAziendaRoot();
                var chiaveRaccordo = $"tabUM.UM:{{0}}";
                if (listUMDtoChiaveRaccordo != null && listUMDtoChiaveRaccordo.Any())
                {
                    foreach (var UM in UmSistemare)
                    {
                        string ChiaveRaccordoFormattata = string.Format(chiaveRaccordo, UM);
                        // The first cloud unit whose link key equals the formatted key is taken.
                        // Units with no match are left unchanged.
                        var umDto = listUMDtoChiaveRaccordo.Where(x => x.ChiaveRaccordo == ChiaveRaccordoFormattata).FirstOrDefault();

                        if (umDto != null)
                        {
                            var idCloud = umDto.Id.Value;

                            string commandText = $@" 
                                UPDATE tabUM
                                SET IdCloud = @idCloud
                                WHERE UM = @um";

                            List<SqlParameter> sqlParameters = new List<SqlParameter>()
                            {
                                new SqlParameter("@idCloud", System.Data.SqlDbType.Int)
                                {
                                    Value = idCloud
                                },
                                new SqlParameter("@um", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = UM
                                }
                            };

                            // Each update runs separately. A failure propagates and stops the
                            // units still left in the loop.
                            this.ExecuteQuerySistemaTabella(commandText, sqlParameters.ToArray());

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same two-phase pattern for tabCausali, keyed by the integer IdCausale. For
        /// example, id 12 becomes "tabCausali.IdCausale:12".
        /// </summary>
        public void SistemaTabCausali()
        {
            //prelevo tutte le causali da sistemare
            List<int> CausSistemare = new List<int>();

            using (SqlConnection sql = new SqlConnection(new BaseDALService(OptionManagerIdentifier).ConnectionString))
            {
                sql.Open();

                using (SqlCommand cmd = sql.CreateCommand())
                {
                    cmd.CommandText = $@" SELECT *
                                                        FROM tabCausali 
                                                        where IdCloud IS NULL";
                    cmd.CommandType = CommandType.Text;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var drCodice = dr["IdCausale"];

                            if (drCodice != DBNull.Value)
                            {
                                // Only non-null ids are collected. The cast expects the column to
                                // come back as an int.
                                CausSistemare.Add((int)drCodice);
                            }
                        }
                    }
                }
            }

            //Cicla su tutti le causali da sistemare
            if (CausSistemare.Any())
            {
                var listCausDtoChiaveRaccordo = _bootstrapPortingDownloadRestService?.GetAllCausaleDocumentoDtoFromAziendaRoot();
                var chiaveRaccordo = $"tabCausali.IdCausale:{{0}}";
                if (listCausDtoChiaveRaccordo != null && listCausDtoChiaveRaccordo.Any())
                {
                    foreach (var Caus in CausSistemare)
                    {
                        // The integer is formatted with the current culture's default integer
                        // formatting and no group separators, so a reason id of 12 gives exactly
                        // "tabCausali.IdCausale:12".
                        string ChiaveRaccordoFormattata = string.Format(chiaveRaccordo, Caus);
                        var causDto = listCausDtoChiaveRaccordo.Where(x => x.ChiaveRaccordo == ChiaveRaccordoFormattata).FirstOrDefault();

                        if (causDto != null)
                        {
                            var idCloud = causDto.Id.Value;

                            string commandText = $@" 
                                UPDATE tabCausali
                                SET IdCloud = @idCloud
                                WHERE IdCausale = @idCausale";

                            List<SqlParameter> sqlParameters = new List<SqlParameter>()
                            {
                                new SqlParameter("@idCloud", System.Data.SqlDbType.Int)
                                {
                                    Value = idCloud
                                },
                                new SqlParameter("@idCausale", System.Data.SqlDbType.NVarChar)
                                {
                                    Value = Caus
                                }
                            };

                            // The update matches on IdCausale, so it touches the rows carrying
                            // that reason id.
                            this.ExecuteQuerySistemaTabella(commandText, sqlParameters.ToArray());

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the caller's statement as a single batch: a named BEGIN TRAN, then the
        /// ContextChangeTracking text, then the statement, then COMMIT. The parameters are attached
        /// to that batch, so the caller's statement must use the same parameter names. Start and
        /// row count are logged through OnWriteLogInfo.
        /// </summary>
        public void ExecuteQuerySistemaTabella(string commandText, SqlParameter[] sqlParameters)
        {
            OnWriteLogInfo(new Tuple<string, bool>($"Lancio query.", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    // Each fragment starts with a newline. This keeps the concatenated pieces as
                    // separate T-SQL lines, so the last token of one piece cannot run into the
                    // first of the next.
                    command.CommandText = "\nBEGIN TRAN SyncToolICT";

                    command.CommandText += ContextChangeTracking;
                    command.CommandText += commandText;
                    command.CommandText += "\nCOMMIT TRAN SyncToolICT";

                    // The parameter objects are attached to this command. Because of that, the
                    // same array cannot be reused on another command at the same time.
                    command.Parameters.AddRange(sqlParameters);

                    command.CommandType = CommandType.Text;
                    // The reported row count is the value ExecuteNonQuery returns for the whole
                    // batch, which includes anything the change-tracking text affects.
                    int numeroRighe = command.ExecuteNonQuery();
                    OnWriteLogInfo(new Tuple<string, bool>($"Query eseguita con successo! Righe toccate: {numeroRighe}.", AbilitaDownloadMassivo));
                }
            }
        }

        /// <summary>
        /// Returns true when the current warehouse, found in tabMagazzini by the
        /// IdMagazzinoCorrente setting, has any of its four EP layout ids above 1. The
        /// configuration flag IsEseguiUploadAncheSeRibaltatoreAttivo forces false before any query
        /// runs.
        /// </summary>
        public bool IsAttivoRibaltatoreEasyPos()
        {
            if (OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsEseguiUploadAncheSeRibaltatoreAttivo == true)
            {
                return false;
            }

            int? cnt;
            using (var context = GlobalSettings.GetVelroVelLegacyContext(null))
            {
                // COUNT(*) always returns one row, so FirstOrDefault gives that count. For
                // example, a warehouse with EP_idLayout 3 yields 1 and the method returns true; a
                // missing current-warehouse setting yields 0.
                cnt = context.Database.SqlQuery<int>("SELECT COUNT(*) FROM tabMagazzini WHERE IdMagazzino = (SELECT TOP 1 Valore FROM tabImpostazioni WHERE descrizione = 'IdMagazzinoCorrente') AND (EP_idLayout > 1 OR EP_idCat_Layout > 1 OR EP_IdCatVar_Layout > 1 OR EP_IdVar_Layout > 1)").FirstOrDefault();
            }
            return cnt != null && cnt > 0;
        }

        /// <summary>
        /// Same check as IsAttivoRibaltatoreEasyPos, but it tests only EP_RibaltaPagine = 1 on the
        /// current warehouse. The same configuration override forces false.
        /// </summary>
        public bool IsAttivoRibaltatorePagineEasyPos()
        {
            if (OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsEseguiUploadAncheSeRibaltatoreAttivo == true)
            {
                return false;
            }

            int? cnt;
            using (var context = GlobalSettings.GetVelroVelLegacyContext(null))
            {
                cnt = context.Database.SqlQuery<int>("SELECT COUNT(*) FROM tabMagazzini WHERE IdMagazzino = (SELECT TOP 1 Valore FROM tabImpostazioni WHERE descrizione = 'IdMagazzinoCorrente') AND (EP_RibaltaPagine = 1)").FirstOrDefault();
            }
            return cnt != null && cnt > 0;
        }

        public void ValorizzaMenuPagineTestateIds()
        {
            // This reads the flag stored on OptionManagerIdentifier, not the method above. That
            // flag must already be set before this call, or the list stays as it was.
            if (!OptionManagerIdentifier.IsAttivoRibaltatorePagineEasyPos)
            {
                return;
            }

            using (var context = GlobalSettings.GetVelroVelLegacyContext(null))
            {
                // Stores the idTestata of every menu header with idTipoMenu 2 on
                // OptionManagerIdentifier. The log text states that these pages are left out of
                // upload.
                OptionManagerIdentifier.MenuPagineTestateIds = context.Database.SqlQuery<int>("SELECT idTestata FROM PIZ_tabTestateStampaMenu WHERE idTipoMenu = 2").ToList();
            }
            // The ids are joined for the log. For example, ids 3 and 7 appear as "3, 7".
            var menuTestateIdsjoined = string.Join(", ", OptionManagerIdentifier.MenuPagineTestateIds);
            OnWriteLogInfo(new Tuple<string, bool>($"RIBALTATORE PAGINE ABILITATO non gestisco in UPLOAD le seguenti pagine menu (PIZ_tabTestateStampaMenu,PIZ_tabDettaglioStampaMenu) con idTestata: {menuTestateIdsjoined}", AbilitaDownloadMassivo));
        }

        /// <summary>
        /// Chooses one of three receipt URL templates from the first label of the Web API host and
        /// stores the result through SetDbValue. The bracketed guid token is not a format
        /// placeholder, so string.Format leaves it in place.
        /// </summary>
        public void SetUrlForScontrinoSmart()
        {
            string UrlZefiro1 = @"https://zefiro.portale.example/#/scontrino-smart/{0}/[guidScontrino]";
            string UrlZefiro2 = @"https://zefirodemo.portale.example/#/scontrino-smart/{0}/[guidScontrino]";
            string UrlZefiro3 = @"http://{0}.cloud.portale.example/#/scontrino-smart/{1}/[guidScontrino]";
            string url = null;
            string finalUrl = OptionManagerIdentifier.Config.VelroVelCloud.WebApi.WebApiAddress;
            if(!string.IsNullOrWhiteSpace(finalUrl))
            {
                // The Uri constructor throws when the configured address is not an absolute URI.
                // Nothing catches that exception here.
                Uri uri = new Uri(finalUrl);
                string host = uri.Host;

                // A host without a dot, such as a bare machine name, selects no template, so url
                // stays null.
                if (!string.IsNullOrWhiteSpace(host) && host.Split('.').Length > 1)
                {
                    // Only the first label is used. For example, a host sviluppo2.api.test gives
                    // the label sviluppo2, which fills both placeholders of the third template.
                    string p_pior = host.Split('.')[0];
                    if (!string.IsNullOrWhiteSpace(p_pior))
                    {
                        if (p_pior.Contains("sviluppo"))
                        {
                            url = string.Format(UrlZefiro3, p_pior, p_pior);
                        }
                        else if (p_pior.Contains("zefirodemo"))
                        {
                            url = string.Format(UrlZefiro2, p_pior);
                        }
                        else if (p_pior.Contains("zefiro"))
                        {
                            url = string.Format(UrlZefiro1, p_pior);
                        }
                    }
                }
            }

            // This is written even when no template matched, so an unrecognised or empty address
            // stores null.
            OptionManagerService.ZefiroUrlScontrinoDigitale.SetDbValue(url, null);
        }

        /// <summary>
        /// Called after a sync completes. It first persists first-run config, then clears the last
        /// stored error for the mode that ran, then resets the error state and lowers
        /// IsProgramRestarted.
        /// </summary>
        public void SyncronizationSuccess()
        {
            AggiornaConfigJson();
            // IsUploadDocumenti takes precedence: when it is true, the documents reset runs
            // whatever IsUpload says. The download reset runs only when neither flag is set.
            if (IsUpload && !IsUploadDocumenti)
            {
                _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadLastErrorReset();
            }
            else if (IsUploadDocumenti)
            {
                _bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadDocumentiLastErrorReset();
            }
            else
            {
                // The download reset receives the current change-tracking version. When
                // OptionManagerIdentifier is null, it receives null.
                _bootstrapPortingDownloadRestService?.VelroVelCloudPortingDownloadLastErrorReset(OptionManagerIdentifier?.ChangeTrackingCurrentVersion);
            }

            ResetErrore();

            // Clearing the flag here makes SistemaIdCloudVuotiSuTabellaDueDistribuite return early
            // until the flag is set again.
            IsProgramRestarted = false;
        }

        /// <summary>
        /// Acts only on a first run. It turns FirstRun.IsFirstRun off and writes both the main
        /// config and the table config, so the next start is not treated as a first run. If any
        /// link in the config chain is null, nothing is written.
        /// </summary>
        private void AggiornaConfigJson()
        {
            if (IsFirstRun)
            {
                var firstRun = OptionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.FirstRun;
                if (firstRun != null)
                {
                    firstRun.IsFirstRun = false;
                    ConfigReader.Writer(OptionManagerIdentifier?.Config);
                    TableConfigReader.Writer(OptionManagerIdentifier?.TableConfig);
                }
            }
        }

    }
}
