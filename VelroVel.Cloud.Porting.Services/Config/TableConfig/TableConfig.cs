/*
 * TableConfigReader.Load deserializes these types and TableConfigReader.Writer saves them back.
 * The list initializers keep both lists non-null when the file omits them, though an explicit JSON
 * null still sets a list to null.
 */
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.Services.Config.TableConfig
{
    /// <summary>
    /// Le tabelle del porting: AllTables_PortingTables dà per ogni tabella DUE la query che elenca le chiavi
    /// (null: tutte le righe), AllTablesSql_PortingTables le tabelle copiate in blocco da AllTablesSql.
    /// </summary>
    public class TableConfig
    {
        public List<PortingTableDue> AllTables_PortingTables { get; set; } = new List<PortingTableDue>();
        public List<PortingTable> AllTablesSql_PortingTables { get; set; } = new List<PortingTable>();

        /// <summary>
        /// Returns the first AllTables_PortingTables entry whose TabellaDUE equals tabellaDue, or
        /// null when tableConfig, its list or a match is absent. The == comparison is ordinal and
        /// case-sensitive, so "TabFamiglie" does not find an entry written "tabFamiglie".
        /// </summary>
        public static PortingTableDue GetTablePortingDue(TableConfig tableConfig, string tabellaDue)
        {
            return tableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue);
        }

        /// <summary>
        /// Table names spelled exactly as GetTablePortingDue must match them.
        /// </summary>
        public static class TabPorting
        {
            public const string TabTestatePreventivi = "tabTestatePreventivi";
            public const string TabDettaglioPreventivi = "tabDettaglioPreventivi";
        }
    }

    public class PortingTableDue
    {
        public string TabellaDUE { get; set; }
        public string Query { get; set; }
    }

    public class PortingTable
    {
        public string Tabella { get; set; }
        public string Alias { get; set; }
        public bool IsImporta { get; set; }
        public bool IsAllTablesSql { get; set; }
        public bool IsAllTablesSqlUpdate { get; set; }
        public int Ordinamento { get; set; }
        public int? AllTablesSql_BatchSize { get; set; }
        public int? AllTablesSql_NotifyAfter { get; set; }
        public int? AllTablesSql_BulkCopyTimeout { get; set; }
        public int? DueQueryUpdate_Timeout { get; set; }
    }
}
