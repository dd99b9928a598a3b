/*
 * Holds a FidelityTipoValiditaType together with a day count and a from/to date range. The count
 * and dates are nullable, so any combination of them may be present.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Fidelity;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityTipo : BaseAziendaAnagraficaEntity
    {
        public FidelityTipoValiditaType FidelityTipoValiditaType { get; set; }
        public Nullable<int> GiorniValidita { get; set; }
        public Nullable<DateTime> DataValiditaDa { get; set; }
        public Nullable<DateTime> DataValiditaA { get; set; }
    }
}
