/*
 * Carries a reduced receipt payment row: collection mode id and description, an optional due date,
 * and the collected and still-to-collect amounts.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamento
{
    public class ScontrinoPagamentoSmartDto
    {
        public long Id { get; set; }

        public long ModalitaIncassoId { get; set; }
        public string ModalitaIncassoDescrizione { get; set; }
        public DateTime? DataScadenza { get; set; }
        public decimal ImportoIncassato { get; set; }
        public decimal ImportoDaIncassare { get; set; }
    }
}
