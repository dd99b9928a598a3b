using System;

namespace VelroVel.Cloud.Core.Object {
    /// <summary>
    /// Amount a document contributes to one fidelity initiative; a null currency id leaves the
    /// amount without a currency.
    /// </summary>
    public class MontanteDocumentoFidelityObject {

        /// <summary>
        /// Id dell'iniziativa fidelity
        /// </summary>
        public Int64 FidelityIniziativaId { get; set; }

        /// <summary>
        /// Id della valuta del montante transazione
        /// </summary>
        public Nullable<Int64> ValutaValoreMontanteTransazioneId { get; set; }

        /// <summary>
        /// Valore del montante della transazione
        /// </summary>
        public Decimal ValoreMontanteTransazione { get; set; }
    }
}
