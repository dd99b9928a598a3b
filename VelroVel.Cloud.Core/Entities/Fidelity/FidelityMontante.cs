/*
 * Records a decimal ValoreMontante for one Fidelity under one FidelityIniziativa, both required by
 * non-nullable ids, with an optional Valuta.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityMontante : BaseAziendaAnagraficaEntity
    {
        public Core.Entities.Fidelity.Fidelity Fidelity { get; set; }
        public long FidelityId { get; set; }

        public FidelityIniziativa FidelityIniziativa { get; set; }
        public long FidelityIniziativaId { get; set; }

        public decimal ValoreMontante { get; set; }

        public Valuta Valuta { get; set; }
        /// <summary>
        /// long? is the same type as Nullable&lt;long&gt; used elsewhere, and null means no Valuta.
        /// </summary>
        public long? ValutaId { get; set; }
    }
}
