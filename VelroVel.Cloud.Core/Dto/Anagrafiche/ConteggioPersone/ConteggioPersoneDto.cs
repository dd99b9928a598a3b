/*
 * Read model for one count value tied to a ConteggioPersoneKpi record, with the time the count
 * started.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ConteggioPersone
{
    public class ConteggioPersoneDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Enum flattened from the linked KPI, paired with its text form below.
        /// </summary>
        public ConteggioPersoneKpiType ConteggioPersoneKpiConteggioPersoneKpiType { get; set; }
        public string ConteggioPersoneKpiConteggioPersoneKpiTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public long ConteggioPersoneKpiId { get; set; }
        /// <summary>
        /// Decimal rather than integer, so fractional counts can be held.
        /// </summary>
        public decimal Conteggio { get; set; }
        public DateTime DataOraInizioConteggio { get; set; }
    }
}
