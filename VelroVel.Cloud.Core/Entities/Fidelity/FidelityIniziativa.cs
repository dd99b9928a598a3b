/*
 * Belongs optionally to a FidelityCampagna and requires a FidelityTipoMontante through a
 * non-nullable id. It holds two optional date ranges: one for the iniziativa and one for the
 * montante.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityIniziativa : BaseAziendaAnagraficaEntity
    {
        public virtual FidelityCampagna FidelityCampagna { get; set; }
        public Nullable<long> FidelityCampagnaId { get; set; }
        public Nullable<DateTime> DataValiditaDa { get; set; }
        public Nullable<DateTime> DataValiditaA { get; set; }
        /// <summary>
        /// Either end of each range may be null, and nothing here requires Da to precede A.
        /// </summary>
        public Nullable<DateTime> DataValiditaMontanteDa { get; set; }
        public Nullable<DateTime> DataValiditaMontanteA { get; set; }

        public virtual FidelityTipoMontante FidelityTipoMontante { get; set; }
        public long FidelityTipoMontanteId { get; set; }
    }
}
