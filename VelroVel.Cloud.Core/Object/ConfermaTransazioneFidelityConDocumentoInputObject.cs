using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Confirms a fidelity transaction for one document identified by GuidDocumento. Both the card
    /// code and the guid are required. Any of the five document slots may be set, and none is
    /// required.
    /// </summary>
    public class ConfermaTransazioneFidelityConDocumentoInputObject
    {
        public ConfermaTransazioneFidelityConDocumentoInputObject()
        {
            // Only the prize article list is preset, so CouponRegolePremioIds stays null unless
            // the caller assigns it.
            this.ArticoliPremioIds = new List<Int64>();
        }

        /// <summary>
        /// Codice della tessera fidelity
        /// </summary>
        [Required]
        public String CodiceTesseraFidelity { get; set; }

        /// <summary>
        /// Guid del documento
        /// </summary>
        [Required]
        public String GuidDocumento { get; set; }

        /// <summary>
        /// Fattura
        /// </summary>
        public DocumentoSaldoFidelityObject Fattura { get; set; }

        /// <summary>
        /// Scontrino
        /// </summary>
        public DocumentoSaldoFidelityObject Scontrino { get; set; }

        /// <summary>
        /// Ricevuta
        /// </summary>
        public DocumentoSaldoFidelityObject Ricevuta { get; set; }

        /// <summary>
        /// Preconto
        /// </summary>
        public DocumentoSaldoFidelityObject Preconto { get; set; }
        /// <summary>
        /// Scontrino non fiscal
        /// </summary>
        public DocumentoSaldoFidelityObject ScontrinoNonFiscale { get; set; }

        /// <summary>
        /// Ids degli articoli premio erogati nella transazione fidelity
        /// </summary>
        public List<Int64> ArticoliPremioIds { get; set; }

        /// <summary>
        /// Ids delle regole premio del coupon erogate nella transazione fidelity
        /// </summary>
        public List<Int64> CouponRegolePremioIds { get; set; }
    }
}
