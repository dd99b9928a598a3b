using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Fidelity balance request computed against a pre-bill. Only the card code is required; a null
    /// Preconto or null id lists pass validation. The two flags widen the card search to inactive
    /// or expired cards.
    /// </summary>
    public class SaldoFidelityConPrecontoInputObject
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
        /// Preconto
        /// </summary>
        public DocumentoSaldoFidelityObject Preconto { get; set; }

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
