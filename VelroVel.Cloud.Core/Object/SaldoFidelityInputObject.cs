using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// General balance request that accepts any of the five document kinds. Only the card code is
    /// required. Every document and both id lists may be null, so consumers must check for null
    /// before use.
    /// </summary>
    public class SaldoFidelityInputObject
    {
        /// <summary>
        /// Codice della tessera fidelity
        /// </summary>
        [Required]
        public String CodiceTesseraFidelity { get; set; }

        /// <summary>
        /// Indica se vanno considerate anche le tessere non attive
        /// </summary>
        public Boolean IsConsideraAncheTessereNonAttive { get; set; }

        /// <summary>
        /// Indica se vanno considerate anche le tessere scadute
        /// </summary>
        public Boolean IsConsideraAncheTessereScadute { get; set; }

        /// <summary>
        /// Scontrino
        /// </summary>
        public DocumentoSaldoFidelityObject Scontrino { get; set; }

        /// <summary>
        /// Fattura
        /// </summary>
        public DocumentoSaldoFidelityObject Fattura { get; set; }

        /// <summary>
        /// Preconto
        /// </summary>
        public DocumentoSaldoFidelityObject Preconto { get; set; }

        /// <summary>
        /// Ricevuta
        /// </summary>
        public DocumentoSaldoFidelityObject Ricevuta { get; set; }

        /// <summary>
        /// Scontrino non fiscale
        /// </summary>
        public DocumentoSaldoFidelityObject ScontrinoNonFiscale { get; set; }

        /// <summary>
        /// Ids degli articoli premio
        /// </summary>
        public List<Int64> ArticoliPremioIds { get; set; }

        /// <summary>
        /// Ids delle regole premio del coupon
        /// </summary>
        public List<Int64> CouponRegolePremioIds { get; set; }

    }
}
