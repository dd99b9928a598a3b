/*
 * Defines the read and save shapes of a modalità incasso. The read DTO carries descriptions of
 * both priority enums and the code and description of the linked
 * FatturaElettronicaModalitaPagamento next to its own fields. The save DTO keeps only the ids and
 * values and sets defaults for new records.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Pagamenti.ModalitaIncasso
{
    public class ModalitaIncassoDto : BaseAziendaEntityDto
    {
        public string PrioritaSpeseIncassoPagamentoTypeDescrizione { get; set; }

        public string PrioritaSpeseBolloPagamentoTypeDescrizione { get; set; }

        public string FatturaElettronicaModalitaPagamentoCodice { get; set; }

        public string FatturaElettronicaModalitaPagamentoDescrizione { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public int Priorita { get; set; }

        public FwkEnumeratori.PrioritaSpeseIncassoPagamentoType PrioritaSpeseIncassoPagamentoType { get; set; }

        public FwkEnumeratori.PrioritaSpeseBolloPagamentoType PrioritaSpeseBolloPagamentoType { get; set; }

        public long? FatturaElettronicaModalitaPagamentoId { get; set; }

        public long? ValutaId { get; set; }

        /// <summary>
        /// Nullable, unlike the two priority enums, so a record may have no ModalitaIncassoType at
        /// all.
        /// </summary>
        public FwkEnumeratori.ModalitaIncassoType? ModalitaIncassoType { get; set; }
    }

    public class ModalitaIncassoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? FatturaElettronicaModalitaPagamentoId { get; set; }

        public long? ValutaId { get; set; }

        public FwkEnumeratori.ModalitaIncassoType? ModalitaIncassoType { get; set; }

        /// <summary>
        /// New save DTOs start at priority 1 and with both spese priorities set to Cliente, so any
        /// of these fields the caller leaves untouched is saved with those values.
        /// </summary>
        public int Priorita { get; set; } = 1;

        public FwkEnumeratori.PrioritaSpeseIncassoPagamentoType PrioritaSpeseIncassoPagamentoType { get; set; } = FwkEnumeratori.PrioritaSpeseIncassoPagamentoType.Cliente;

        public FwkEnumeratori.PrioritaSpeseBolloPagamentoType PrioritaSpeseBolloPagamentoType { get; set; } = FwkEnumeratori.PrioritaSpeseBolloPagamentoType.Cliente;
    }
}
