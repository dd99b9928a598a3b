/*
 * Reads SQL Server change tracking on the DUE database through raw SQL on a fresh Entity Framework
 * context per call, and keeps the last uploaded versions through the option service.
 * GetLastVersion picks the stored version for the porting type. GetChangededTables uses it to find
 * which tracked tables have rows changed since then, and GetChangededTable returns those rows.
 * Rows with a change-tracking context are skipped in both. Tables are tagged as document header,
 * document detail or anagrafica by name, and two flags on the shared identifier are set from what
 * the database contains.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    /// <summary>
    /// Il change tracking di SQL Server sul database DUE: la versione corrente, le tabelle e le righe cambiate dopo
    /// l'ultima versione caricata (salvata in tabImpostazioni), senza le scritture fatte dal porting stesso, che portano
    /// un contesto di change tracking.
    /// </summary>
    public class ChangeTrackingPortingService
    {
        /// <summary>
        /// Values of TipoTabella set by GetTipoTabella; any table in neither list gets
        /// "Anagrafica".
        /// </summary>
        public const string TestataDocumento = "TestataDocumento";
        public const string DettaglioDocumento = "DettaglioDocumento";

        /// <summary>
        /// Shared with the caller: SetIsRistorazioneDb and SetIsNuovaGestioneVariazioni write their
        /// results onto this object, and its TableConfig and DTOConnTok are read here.
        /// </summary>
        private readonly OptionManagerIdentifier _optionManagerIdentifier;
        private readonly OptionManagerService _optionManagerService;

        public ChangeTrackingPortingService(OptionManagerIdentifier optionManagerIdentifier)
        {
            _optionManagerIdentifier = optionManagerIdentifier;
            // Built on the same identifier, so each Get/Save pair below reads and writes the same
            // option entry.
            _optionManagerService = new OptionManagerService(optionManagerIdentifier);
        }

        #region Versioni
        public long? GetChangeTrackingCurrentVersion()
        {
            using (var context = NewContext())
            {
                // SQL Server returns NULL when change tracking is off for the database, and
                // FirstOrDefault also gives null if no row comes back.
                return context.Database.SqlQuery<long?>("SELECT CHANGE_TRACKING_CURRENT_VERSION()").FirstOrDefault();
            }
        }

        /// <summary>
        /// Unlike the documents version below, no default is applied here: a null version reaches
        /// CHANGETABLE as a SQL NULL.
        /// </summary>
        public long? GetChangeTrackingUploadLastVersion() => _optionManagerService.CHANGE_TRACKING_LAST_VERSION.OptionValue;

        public void SaveChangeTrackingCurrentVersion(long? version) => _optionManagerService.CHANGE_TRACKING_LAST_VERSION.SetDbValue(version);

        /// <summary>
        /// 0 quando l'upload documenti non ha ancora una versione di partenza.
        /// </summary>
        public long? GetChangeTrackingUploadDocumentiLastVersion() => _optionManagerService.CHANGE_TRACKING_UPLOADDOCUMENTI_LAST_VERSION.OptionValue ?? 0;

        public void SaveChangeTrackingCurrentVersionUploadDocumenti(long? version) => _optionManagerService.CHANGE_TRACKING_UPLOADDOCUMENTI_LAST_VERSION.SetDbValue(version);

        public void SaveChangeTrackingDownloadCurrentVersion(long? version) => _optionManagerService.CHANGE_TRACKING_DOWNLOAD_LAST_VERSION.SetDbValue(version);

        public string GetChangeTrackingUploadEntitaLastProcessedVersions() => _optionManagerService.CHANGE_TRACKING_UPLOAD_ENTITA_LAST_PROCESSED_VERSIONS.OptionValue ?? string.Empty;

        public void SaveChangeTrackingUploadEntitaLastProcessedVersions(string versions) => _optionManagerService.CHANGE_TRACKING_UPLOAD_ENTITA_LAST_PROCESSED_VERSIONS.SetDbValue(versions);

        public string GetChangeTrackingUploadDocumentiEntitaLastProcessedVersions() => _optionManagerService.CHANGE_TRACKING_UPLOADDOCUMENTI_ENTITA_LAST_PROCESSED_VERSIONS.OptionValue ?? string.Empty;

        public void SaveChangeTrackingUploadDocumentiEntitaLastProcessedVersions(string versions) => _optionManagerService.CHANGE_TRACKING_UPLOADDOCUMENTI_ENTITA_LAST_PROCESSED_VERSIONS.SetDbValue(versions);
        #endregion

        #region Modifiche
        /// <summary>
        /// Le tabelle DUE sotto change tracking con modifiche dopo l'ultima versione caricata; per il caricamento completo
        /// (AllTables, AllTablesJson) le tabelle di AllTables_PortingTables, nel loro ordine.
        /// </summary>
        public IEnumerable<ChangeTrackingChangedTableDueObject> GetChangededTables(CloudPortingType cloudPortingType)
        {
            // The full load runs no query: every configured table is returned, whether or not it
            // changed.
            if (cloudPortingType == CloudPortingType.AllTables || cloudPortingType == CloudPortingType.AllTablesJson)
            {
                return _optionManagerIdentifier.TableConfig.AllTables_PortingTables
                    .Select(x => new ChangeTrackingChangedTableDueObject { TabellaDue = x.TabellaDUE, TipoTabella = GetTipoTabella(x.TabellaDUE) })
                    .ToList();
            }

            using (var context = NewContext())
            {
                // Only tables with change tracking enabled appear in this catalog view; ORDER BY 1
                // returns them sorted by name.
                var tabelle = context.Database.SqlQuery<string>("SELECT OBJECT_NAME(object_id) FROM sys.change_tracking_tables ORDER BY 1").ToList();
                var lastVersion = GetLastVersion(cloudPortingType);

                // Runs one COUNT per tracked table on the same context. Doubling "]" keeps the
                // name inside the brackets, so a[b]c becomes [a[b]]c]. A null version is sent as
                // DBNull, because SQL Server needs DBNull, not a C# null, to pass NULL. For
                // example, a table whose only changes after version 120 carry a context counts 0
                // and is left out.
                return tabelle
                    .Where(tabella => context.Database.SqlQuery<int>($"SELECT COUNT(*) FROM CHANGETABLE(CHANGES dbo.[{tabella.Replace("]", "]]")}], @lastVersion) AS CT WHERE SYS_CHANGE_CONTEXT IS NULL",
                        new SqlParameter("@lastVersion", (object)lastVersion ?? DBNull.Value)).First() > 0)
                    .Select(tabella => new ChangeTrackingChangedTableDueObject { TabellaDue = tabella, TipoTabella = GetTipoTabella(tabella) })
                    .ToList();
            }
        }

        /// <summary>
        /// With the default type the general upload version is used; ChangeTrackingDocumenti
        /// switches to the documents version. No filter is applied.
        /// </summary>
        public List<T> GetChangededTable<T>(string tabellaDue, CloudPortingType cloudPortingType = CloudPortingType.ChangeTracking) where T : BaseChangeTracking, new()
        {
            return GetChangededTable<T>(tabellaDue, null, GetLastVersion(cloudPortingType));
        }

        /// <summary>
        /// Always uses the general upload version, whatever kind of table is asked for.
        /// </summary>
        public List<T> GetChangededTable<T>(string tabellaDue, string whereSql) where T : BaseChangeTracking, new()
        {
            return GetChangededTable<T>(tabellaDue, whereSql, GetLastVersion(CloudPortingType.ChangeTracking));
        }

        /// <summary>
        /// The same filtered read, but measured from the documents upload version.
        /// </summary>
        public List<T> GetChangededTableChangeTrackingDocumenti<T>(string tabellaDue, string whereSql) where T : BaseChangeTracking, new()
        {
            return GetChangededTable<T>(tabellaDue, whereSql, GetLastVersion(CloudPortingType.ChangeTrackingDocumenti));
        }

        /// <summary>
        /// Le righe di CHANGETABLE(CHANGES ...) in ordine di versione; whereSql (dei chiamanti) filtra sulle chiavi.
        /// </summary>
        private List<T> GetChangededTable<T>(string tabellaDue, string whereSql, long? lastVersion) where T : BaseChangeTracking, new()
        {
            using (var context = NewContext())
            {
                // The filter is wrapped in parentheses so an OR inside it cannot bypass the
                // context condition. For example, "Id = 1 OR Id = 2" becomes "... IS NULL AND (Id
                // = 1 OR Id = 2)". A blank filter adds nothing. Columns map by name onto the
                // properties of T, and rows come oldest change first.
                return context.Database.SqlQuery<T>(
                        $"SELECT CT.* FROM CHANGETABLE(CHANGES dbo.[{tabellaDue.Replace("]", "]]")}], @lastVersion) AS CT WHERE SYS_CHANGE_CONTEXT IS NULL" +
                        (string.IsNullOrWhiteSpace(whereSql) ? string.Empty : $" AND ({whereSql})") +
                        " ORDER BY SYS_CHANGE_VERSION",
                        new SqlParameter("@lastVersion", (object)lastVersion ?? DBNull.Value))
                    .ToList();
            }
        }
        #endregion

        #region Database
        /// <summary>
        /// Database di ristorazione: forzato da configurazione o con pietanze in PIZ_tabPietanze.
        /// </summary>
        public void SetIsRistorazioneDb()
        {
            using (var context = NewContext())
            {
                // When the configuration forces the flag, the query is short-circuited and not
                // run. A missing config section counts as not forced. The query yields 1 only when
                // the table exists and holds at least one row.
                _optionManagerIdentifier.IsRistorazioneDb = _optionManagerIdentifier.Config?.VelroVelCloudPorting?.Configuration?.IsRistorazioneDbForzato == true
                    || context.Database.SqlQuery<int>("SELECT CASE WHEN OBJECT_ID('dbo.PIZ_tabPietanze') IS NOT NULL AND EXISTS (SELECT 1 FROM dbo.PIZ_tabPietanze) THEN 1 ELSE 0 END").First() == 1;
            }
        }

        /// <summary>
        /// La nuova gestione delle variazioni lega ingredienti e variazioni: la tabella la creano gli script del database DUE.
        /// </summary>
        public void SetIsNuovaGestioneVariazioni()
        {
            using (var context = NewContext())
            {
                // Only the existence of the table is checked, not its content, and no
                // configuration override applies.
                _optionManagerIdentifier.IsNuovaGestioneVariazioni = context.Database.SqlQuery<int>("SELECT CASE WHEN OBJECT_ID('dbo.PIZ_tabIngredientiVariazioni') IS NOT NULL THEN 1 ELSE 0 END").First() == 1;
            }
        }
        #endregion

        private long? GetLastVersion(CloudPortingType cloudPortingType)
        {
            // Only ChangeTrackingDocumenti reads the documents version; every other type,
            // AllTables included, reads the general upload version.
            return cloudPortingType == CloudPortingType.ChangeTrackingDocumenti ? GetChangeTrackingUploadDocumentiLastVersion() : GetChangeTrackingUploadLastVersion();
        }

        /// <summary>
        /// Le tabelle dei documenti come le elencano ChangeTrackingUpload (PortingDatiStoriciObjects: testate le tabelle
        /// senza TabellaTestata, dettagli le altre), l'upload documenti e Init: righe, pagamenti, scadenze, aliquote e
        /// info DDT sono dettagli.
        /// </summary>
        private static readonly string[] TabelleTestataDocumento = { "tabTestateScontrini", "tabTestateFatture", "tabTestateRicevute", "tabTestatePreconti", "tabTestateMagazzino", "PIZ_tabMiniComande", "tabTestateScontriniDigitali" };
        /// <summary>
        /// Contains compares with exact, case-sensitive equality, so a catalog name must match
        /// these spellings. For example, "tabdettaglioscontrini" would be classed as Anagrafica.
        /// </summary>
        private static readonly string[] TabelleDettaglioDocumento = { "tabDettaglioScontrini", "tabPagamentiScontriniBackOffice", "tabDettaglioFatture", "tabScadenzePagamenti", "tabRiepilogoAliquoteFattura", "tabDettaglioRicevute", "tabPagamentiRicevute", "tabDettaglioPreconti", "tabPagamentiPreconti", "tabDettaglioMagazzino", "tabInfoDDT", "PIZ_tabMiniComande_Dettaglio" };

        /// <summary>
        /// Testate e dettagli dei documenti: il resto sono anagrafiche.
        /// </summary>
        private static string GetTipoTabella(string tabellaDue)
        {
            // The two lists share no name, so checking header names first does not change any
            // result.
            if (TabelleTestataDocumento.Contains(tabellaDue))
                return TestataDocumento;
            if (TabelleDettaglioDocumento.Contains(tabellaDue))
                return DettaglioDocumento;
            return "Anagrafica";
        }

        private ModelVelroVelLegacyContext NewContext()
        {
            // Uses the identifier's connection token when set, otherwise the connection string of
            // BaseDALService. Every caller disposes the context with using, so no connection stays
            // open between calls.
            return new ModelVelroVelLegacyContext(_optionManagerIdentifier?.DTOConnTok ?? new BaseDALService(_optionManagerIdentifier).ConnectionString);
        }
    }
}
