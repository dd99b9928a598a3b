/*
 * Holds one payment due on an invoice: the ModalitaIncasso id and its electronic-invoice payment
 * code, the amount to collect and an optional due date.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    using System;

    public class FeFatturaPagamentoDto
    {
        /// <summary>
        /// Identificativo ModalitaIncasso
        /// </summary>
        public long ModalitaIncassoId { get; set; }

        public string? ModalitaIncassoFatturaElettronicaModalitaPagamentoCodice { get; set; }

        public decimal ImportoDaIncassare { get; set; }

        public DateTime? DataScadenza { get; set; }
    }
}
