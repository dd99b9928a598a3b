/*
 * Settable data holder with no logic that links a KPI identifier, a ConteggioPersoneKpiType value
 * from FwkEnumeratori and a company id of type long.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Object.ConteggioPersone
{
    public class ConteggioPersoneKpiAziendaObject
    {
        #region >> [REGION PROPRIETA']

        /// <summary>
        /// Identificativo univoco del KPI
        /// </summary>
        public long ConteggioPersoneKpiId { get; set; }

        /// <summary>
        /// The enum is imported statically above, so an instance that is never assigned holds the
        /// enum's default member.
        /// </summary>
        public ConteggioPersoneKpiType ConteggioPersoneKpiType { get; set; }
        public long AziendaInserimentoId { get; set; }

        #endregion
    }
}
