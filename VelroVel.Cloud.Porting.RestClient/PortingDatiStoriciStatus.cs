/*
 * Holds an optional date, a string and an integer count, with no logic or validation.
 */
using System;

namespace VelroVel.Cloud.Porting.RestClient
{
    public class PortingDatiStoriciStatus
    {
        public DateTime? DataRecuperoDato { get; set; }
        public string TabellaDue { get; set; }
        public int RigheDaImportare { get; set; }
    }
}
