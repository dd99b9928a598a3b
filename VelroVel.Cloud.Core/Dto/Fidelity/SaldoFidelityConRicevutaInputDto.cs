/*
 * Balance input for a ricevuta document. Only the card code is Required; the document and both
 * prize id lists have no initialiser, so they stay null when omitted.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class SaldoFidelityConRicevutaInputDto
    {
        [Required]
        public string CodiceTesseraFidelity { get; set; }
        public DocumentoSaldoFidelityDtoSave RicevutaDtoSave { get; set; }
        public List<long> ArticoliPremioIds { get; set; }
        public List<long> CouponRegolePremioIds { get; set; }
    }
}
