/*
 * Holds a decimal multiplier, three booleans named after montante modalita cases, and an optional
 * self-reference through FidelityTipoTransazioneStorno.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityTipoTransazione : BaseAziendaAnagraficaEntity
    {
        public decimal CoefficienteMoltiplicativo { get; set; }
        public bool IsFidelityTipoMontanteModalitaTypePunti { get; set; }
        public bool IsFidelityTipoMontanteModalitaTypeImporto { get; set; }
        public bool IsFidelityTipoMontanteModalitaTypePrepagata { get; set; }

        public virtual FidelityTipoTransazione FidelityTipoTransazioneStorno { get; set; }
        public long? FidelityTipoTransazioneStornoId { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: value fields are copied, while
        /// FidelityTipoTransazioneStorno and other references are shared with the original. The
        /// object result must be cast back.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
