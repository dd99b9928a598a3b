/*
 * Ties a nullable incassato amount and a nullable ricarica amount to a required
 * FidelityIniziativa; the two amounts are independent fields and may differ.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityRicarica : BaseAziendaAnagraficaEntity
    {
        public FidelityIniziativa FidelityIniziativa { get; set; }
        public long FidelityIniziativaId { get; set; }
        public Nullable<decimal> ImportoIncassato { get; set; }
        public Nullable<decimal> ImportoRicarica { get; set; }
    }
}
