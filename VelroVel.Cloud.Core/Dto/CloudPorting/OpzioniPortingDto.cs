/*
 * Last export and import of porting data: when each happened, nullable so an absent time stays
 * null, and by which username.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.CloudPorting
{
    public class OpzioniPortingDto
    {
        public DateTime? LastExportDataTime { get; set; }
        public string LastExportDataUsername { get; set; }
        public DateTime? LastImportDataTime { get; set; }
        public string LastImportDataUsername { get; set; }
    }
}
