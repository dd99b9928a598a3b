using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Fidelity;
using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Dettaglio obejct per contenere il nuovo modo di gestire il saldo e le transizioni fidelity
    /// </summary>
    public class SaldoFidelityDettaglioObject
    {
        /// <summary>
        /// Fidelity iniziativa
        /// </summary>
        public FidelityIniziativa FidelityIniziativa { get; set; }

        /// <summary>
        /// valore del montante
        /// </summary>
        public Decimal ValoreMontante { get; set; }

        /// <summary>
        /// valuta del montante
        /// </summary>
        public Valuta Valuta { get; set; }
    }
}
