using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Pagamenti
{
    /// <summary>
    /// Ogni PAGAMENTO può avere N MODALITASCADENZA 
    /// associate per definire entro quanti/nessun giorno si potrebbe dover onorare
    /// l'obbligazione..
    /// Le pagamenti senza modalità sono pagamenti istantanei
    /// (pagamenti via PayPal, via contanti, etc)
    /// </summary>
    public class PagamentoModalitaIncasso : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Join row: one payment may have several collection modes, each with its own priority.
        /// </summary>
        public virtual ModalitaIncasso ModalitaIncasso { get; set; }
        public long ModalitaIncassoId { get; set; }
        public virtual Pagamento Pagamento { get; set; }
        public long PagamentoId { get; set; }
        public int Priorita { get; set; }

        /// <summary>
        /// Null days means no term is set for this line.
        /// </summary>
        public int? Giorni { get; set; }
        /// <summary>
        /// Share of the amount with and without tax; both are optional.
        /// </summary>
        public decimal? PercentualeConImposta { get; set; }
        public decimal? PercentualeSenzaImposta { get; set; }

    }
}
