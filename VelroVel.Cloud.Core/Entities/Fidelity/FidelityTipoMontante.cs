/*
 * Pairs a FidelityTipoMontanteModalitaType with an IsBorsello flag; FidelityIniziativa requires
 * one of these.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityTipoMontante : BaseAziendaAnagraficaEntity
    {
        public FidelityTipoMontanteModalitaType FidelityTipoMontanteModalitaType { get; set; }
        public bool IsBorsello { get; set; }
    }
}
