using System;

namespace VelroVel.Cloud.Porting.RestClient.Portale
{
    /// <summary>
    /// Pairs a table name with an alias as plain settable properties.
    /// </summary>
    public class TableImportObject
    {
        public TableImportObject()
        {
        }

        public String NomeTabella { get; set; }

        public String AliasTabella { get; set; }
    }
}
