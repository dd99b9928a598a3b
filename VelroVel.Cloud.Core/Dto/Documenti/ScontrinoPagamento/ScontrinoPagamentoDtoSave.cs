using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamento
{
    /// <summary>
    /// Single payment of a receipt in the single save form; fields mirror
    /// ScontrinoPagamentoDtoIudSave.
    /// </summary>
    public class ScontrinoPagamentoDtoSave : BaseEntityDtoSave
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
        /// Due date, null for payments settled at once.
        /// </summary>
        public DateTime? DataScadenza { get; set; }
        /// <summary>
        /// Collected and still-due amounts are stored separately and not checked against each other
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
        /// Order among payments; null when none was given.
        /// </summary>
        public int? Priorita { get; set; }
    }
}
