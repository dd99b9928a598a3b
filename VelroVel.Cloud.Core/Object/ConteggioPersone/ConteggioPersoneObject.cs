/*
 * Carries one timestamped count: a KPI type, the DateTime it refers to, a decimal count and a
 * company id.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Object.ConteggioPersone
{
    public class ConteggioPersoneObject
    {
        #region >> [REGION PROPRIETA']

        public ConteggioPersoneKpiType ConteggioPersoneKpiType { get; set; }
        public DateTime DataOra { get; set; }
        /// <summary>
        /// Decimal rather than an integer type, so fractional counts pass through unchanged.
        /// </summary>
        public decimal Conteggio { get; set; }
        public long AziendaInserimentoId { get; set; }

        #endregion
    }
}
