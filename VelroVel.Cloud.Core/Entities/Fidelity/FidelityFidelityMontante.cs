/*
 * Places a Fidelity's own fields and the fields of one FidelityMontante, under a FidelityMontante
 * prefix, side by side in a single flat shape. Every id and value is nullable, so any of these
 * parts may be absent.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Fidelity;
using System;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityFidelityMontante : BaseAziendaAnagraficaEntity
    {
        public virtual FidelityTipo FidelityTipo { get; set; }
        public Nullable<long> FidelityTipoId { get; set; }
        public virtual Anagrafiche.Soggetto Soggetto { get; set; }
        public Nullable<long> SoggettoId { get; set; }
        public Nullable<DateTime> DataAttivazione { get; set; }
        public Nullable<DateTime> DataDisattivazione { get; set; }
        /// <summary>
        /// IsAttiva is a nullable bool here, unlike the plain bool on Fidelity, so null is a third
        /// possible state.
        /// </summary>
        public Nullable<bool> IsAttiva { get; set; }

        public virtual Core.Entities.Fidelity.Fidelity FidelityPadre { get; set; }
        public Nullable<long> FidelityPadreId { get; set; }

        public virtual FidelityMontante FidelityMontante { get; set; }
        public Nullable<long> FidelityMontanteId { get; set; }

        /// <summary>
        /// This is a second Fidelity link, separate from FidelityPadre, and it belongs to the
        /// montante side.
        /// </summary>
        public virtual Core.Entities.Fidelity.Fidelity FidelityMontanteFidelity { get; set; }
        public Nullable<long> FidelityMontanteFidelityId { get; set; }

        public virtual FidelityIniziativa FidelityMontanteFidelityIniziativa { get; set; }
        public Nullable<long> FidelityMontanteFidelityIniziativaId { get; set; }

        /// <summary>
        /// FidelityMontanteValoreMontante is a nullable decimal, so a missing montante value reads
        /// null rather than 0.
        /// </summary>
        public Nullable<decimal> FidelityMontanteValoreMontante { get; set; }

        public virtual Anagrafiche.Valuta FidelityMontanteValuta { get; set; }
        public Nullable<long> FidelityMontanteValutaId { get; set; }

        public string FidelityMontanteDescrizione { get; set; }
        public string FidelityMontanteCodice { get; set; }
    }
}
