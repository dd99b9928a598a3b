using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object {
    /// <summary>
    /// Manual change of a card's amount. [Required] on the value-type fields never fails, because
    /// their default of zero or 0L is a present value; only a null card code is rejected.
    /// </summary>
    public class AggiornaMontanteFidelityInputObject {
        /// <summary>
        /// Codice della tessera fidelity
        /// </summary>
        [Required]
        public String CodiceTesseraFidelity { get; set; }

        /// <summary>
        /// Valore del montante della transazione
        /// </summary>
        [Required]
        public Decimal ValoreMontanteTransazione { get; set; }

        /// <summary>
        /// Id del tipo di fidelity transazione
        /// </summary>
        [Required]
        public Int64 FidelityTipoTransazioneId { get; set; }

        /// <summary>
        /// Id dell'iniziativa fidelity
        /// </summary>
        [Required]
        public Int64 FidelityIniziativaId { get; set; }

        /// <summary>
        /// Id della valuta del montante transazione
        /// </summary>
        public Nullable<Int64> ValutaValoreMontanteTransazioneId { get; set; }

        /// <summary>
        /// Note
        /// </summary>
        public String Note { get; set; }
    }
}
