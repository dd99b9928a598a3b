/*
 * Collection method entity built on BaseAziendaAnagraficaEntity. Pagamento can name one as
 * ModalitaIncassoDiRiferimento, and PagamentoModalitaIncasso pairs one with a Pagamento under that
 * link's own Priorita.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;

namespace VelroVel.Cloud.Core.Entities.Pagamenti
{
    public class ModalitaIncasso: Base.BaseAziendaAnagraficaEntity
    {
        public int Priorita { get; set; }

        public FwkEnumeratori.PrioritaSpeseIncassoPagamentoType PrioritaSpeseIncassoPagamentoType { get; set; }

        public FwkEnumeratori.PrioritaSpeseBolloPagamentoType PrioritaSpeseBolloPagamentoType { get; set; }
        public virtual FatturaElettronicaModalitaPagamento FatturaElettronicaModalitaPagamento { get; set; }
        /// <summary>
        /// This key and the one below are nullable, so a collection method may have no
        /// electronic-invoice payment mode or no currency.
        /// </summary>
        public long? FatturaElettronicaModalitaPagamentoId { get; set; }
        public Valuta Valuta { get; set; }
        public long? ValutaId { get; set; }

        public FwkEnumeratori.ModalitaIncassoType? ModalitaIncassoType { get; set; }
    }
}
