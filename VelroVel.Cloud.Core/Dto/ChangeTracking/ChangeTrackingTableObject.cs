/*
 * Names one table by schema and table name, both free text.
 */
namespace VelroVel.Cloud.Core.Dto.ChangeTracking
{
    public class ChangeTrackingTableObject
    {
        public string TableSchema { get; set; }
        public string TableName { get; set; }
    }
}
