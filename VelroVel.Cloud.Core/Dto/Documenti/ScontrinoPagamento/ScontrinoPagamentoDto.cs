using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamento
{
    /// <summary>
    /// Read view of a receipt payment, adding the description and enum type of the collection
    /// method.
    /// </summary>
    public class ScontrinoPagamentoDto : BaseAziendaEntityDto
    {
        public string ModalitaIncassoDescrizione { get; set; }
        /// <summary>
        /// Type of the collection method, copied for callers that branch on it without loading the
        /// method.
        /// </summary>
        public ModalitaIncassoType ModalitaIncassoModalitaIncassoType { get; set; }
        /// <summary>
        /// Indica la testata del documento a cui si dovranno collegare i pagamenti
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.Scontrino"/> - Chiave esterna</remarks>
        public long ScontrinoId { get; set; }
        /// <summary>
        /// Indica la modalità di incasso del movimento 
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.ModalitaIncasso"/> - Chiave esterna</remarks>
        public long ModalitaIncassoId { get; set; }
        /// <summary>
        /// Due date, null when the payment is settled at once.
        /// </summary>
        public DateTime? DataScadenza { get; set; }
        /// <summary>
        /// Collected and still-due amounts are kept separately.
        /// </summary>
        public decimal ImportoIncassato { get; set; }
        public decimal ImportoDaIncassare { get; set; }
        /// <summary>
        /// Indica il buono utilizzato nel pagamento
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.Buono"/> - Chiave esterna</remarks>
        public long? BuonoId { get; set; }
        /// <summary>
        /// Collection date, null while nothing is collected.
        /// </summary>
        public DateTime? DataIncasso { get; set; }
        /// <summary>
        /// Indica se il pagamento è saldato o meno
        /// </summary>
        public bool IsSaldatoPagamento { get; set; }
        //Cyprus
        public string IngenicoAuthCode { get; set; }
        /// <summary>
        /// Card terminal data, null for payments not made by card.
        /// </summary>
        public string IngenicoTicket { get; set; }
        public int? IngenicoTipoCard { get; set; }

        /// <summary>
        /// Free text for the payment.
        /// </summary>
        public string Note { get; set; }
        /// <summary>
        /// Order among the receipt's payments; null when none was given.
        /// </summary>
        public int? Priorita { get; set; }

    }
}
