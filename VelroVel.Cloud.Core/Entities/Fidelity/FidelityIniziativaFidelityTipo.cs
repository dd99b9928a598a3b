/*
 * Links a FidelityIniziativa, required through a non-nullable id, to a FidelityTipo whose id is
 * nullable, so a row may name an iniziativa without a tipo.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityIniziativaFidelityTipo : BaseAziendaAnagraficaEntity
    {
        public virtual FidelityIniziativa FidelityIniziativa { get; set; }
        public long FidelityIniziativaId { get; set; }

        public virtual FidelityTipo FidelityTipo { get; set; }
        public Nullable<long> FidelityTipoId { get; set; }
    }
}
