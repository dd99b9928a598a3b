/*
 * Splits a row key across typed slots (an int array, two strings, a date, a decimal and a bool)
 * and also carries a second cloud id, the row's table, operation, level, stealth flag and
 * change-tracking version. Every member is a settable property with no checks.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// La chiave di una riga di una tabella DUE, con l'IdCloud che le corrisponde e il modo di porting in corso.
    /// </summary>
    public class DueKeyWrapper
    {
        public int[] IntKeys { get; set; }
        public string StringKey { get; set; }
        public string StringSecondKey { get; set; }
        public DateTime? DateTimeKey { get; set; }
        public decimal? DecimalKey { get; set; }
        public bool? BoolKey { get; set; }
        public long? IdCloud { get; set; }
        public long? IdCloudSecond { get; set; }
        public CloudPortingType CloudPortingType { get; set; }
        public int Livello { get; set; }
        public bool IsStealthMode { get; set; }
        public string TabellaDue { get; set; }
        public string Operazione { get; set; }
        public long? SYS_CHANGE_VERSION { get; set; }

        public override string ToString()
        {
            // A null IntKeys prints as empty brackets and {3,7} prints as [3,7]. Only the key
            // slots and IdCloud appear in the text.
            return $"IntKeys: [{(IntKeys != null ? string.Join(",", IntKeys) : null)}], StringKey: {StringKey}, StringSecondKey: {StringSecondKey}, " +
                   $"DateTimeKey: {DateTimeKey}, DecimalKey: {DecimalKey}, BoolKey: {BoolKey}, IdCloud: {IdCloud}";
        }
    }
}
