/*
 * Row counts and megabyte sizes for one table and its CT_ counterpart, with cleanup and minimum
 * versions; only CT_CleanupVer is nullable.
 */
namespace VelroVel.Cloud.Core.Dto.ChangeTracking
{
    public class ChangeTrackingTableSizeObject
    {
        public string ServerName { get; set; }
        public string SchemaName { get;  set; }
        public string TableName { get; set; }
        public long TableRows { get; set; }
        public long TableSizeMb { get;  set; }
        public long CT_Rows { get; set; }
        public long CT_SizeMb { get; set; }
        public long? CT_CleanupVer { get; set; }
        public long CT_MinimumVer { get; set; }
    }
}
