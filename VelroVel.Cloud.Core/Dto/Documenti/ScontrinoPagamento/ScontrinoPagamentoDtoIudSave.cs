using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamento
{
    /// <summary>
    /// Single payment of a receipt in the insert/update/delete form, sent inside
    /// ScontrinoDtoIudSave.ScontrinoPagamentiDtoSave.
    /// </summary>
    public class ScontrinoPagamentoDtoIudSave : BaseEntityDtoIudSave
    {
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
        /// Due date, null for payments settled straight away.
        /// </summary>
        public DateTime? DataScadenza { get; set; }
        /// <summary>
        /// Amount collected and amount still to collect are kept apart; their sum is not checked
        /// here.
        /// </summary>
        public decimal ImportoIncassato { get; set; }
        public decimal ImportoDaIncassare { get; set; }
        /// <summary>
        /// Indica il buono utilizzato nel pagamento
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.Buono"/> - Chiave esterna</remarks>
        public long? BuonoId { get; set; }
        /// <summary>
        /// Date of collection, null while nothing has been collected.
        /// </summary>
        public DateTime? DataIncasso { get; set; }
        /// <summary>
        /// Indica se il pagamento è saldato o meno
        /// </summary>
        public bool IsSaldatoPagamento { get; set; }
        //Cyprus
        public string IngenicoAuthCode { get; set; }
        /// <summary>
        /// Card terminal ticket and card type, null for payments not made by card.
        /// </summary>
        public string IngenicoTicket { get; set; }
        public int? IngenicoTipoCard { get; set; }

        /// <summary>
        /// Free text for the payment.
        /// </summary>
        public string Note { get; set; }
        /// <summary>
        /// Nullable order among the receipt's payments; null means no order was given.
        /// </summary>
        public int? Priorita { get; set; }
    }
}
