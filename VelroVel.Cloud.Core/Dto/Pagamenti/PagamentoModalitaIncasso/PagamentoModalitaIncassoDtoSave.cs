/*
 * Defines the read and save shapes of the link between a pagamento and a modalità incasso. Each
 * link carries a priority, optional days, and optional percentages with and without imposta.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Pagamenti.PagamentoModalitaIncasso
{
    public class PagamentoModalitaIncassoDto : BaseAziendaEntityDto
    {
        public string ModalitaIncassoDescrizione { get; set; }

        public string PagamentoDescrizione { get; set; }

        public string Codice { get; set; }

        public long ModalitaIncassoId { get; set; }

        public long PagamentoId { get; set; }

        public int Priorita { get; set; }

        public int? Giorni { get; set; }

        public decimal? PercentualeConImposta { get; set; }

        public decimal? PercentualeSenzaImposta { get; set; }
    }

    public class PagamentoModalitaIncassoDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// Each new save DTO gets a fresh GUID string as Codice, so callers need not supply one. A
        /// value assigned later, or set by deserialisation, replaces it.
        /// </summary>
        public string Codice { get; set; } = Guid.NewGuid().ToString();

        public long ModalitaIncassoId { get; set; }

        public long PagamentoId { get; set; }

        public int Priorita { get; set; } = 1;

        public int? Giorni { get; set; }

        public decimal? PercentualeConImposta { get; set; }

        public decimal? PercentualeSenzaImposta { get; set; }
    }
}
