using System;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;


namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento
{
    /// <summary>
    /// Save payload for a single pre-bill payment, with the same fields as the batch row.
    /// </summary>
    public class PrecontoPagamentoDtoSave: BaseEntityDtoSave
    {
		public long PrecontoId { get; set; }

		public long ModalitaIncassoId { get; set; }

		/// <summary>
		/// DataScadenza is nullable; some payment methods carry no due date.
		/// </summary>
		public DateTime? DataScadenza { get; set; }

		public decimal ImportoIncassato { get; set; }
		
		public decimal ImportoDaIncassare { get; set; }


        public long? BuonoId { get; set; }

        ///PROPRIETà RENDICONTO

        /// <summary>
        /// Corrisponde alla data in cui viene concluso il pagamento, corrisponde ai campi Pagato, DataIncasso del PreContoPagamento
        /// </summary>
        public DateTime? DataIncasso { get; set; }

        /// <summary>
        /// Corrisponde alla proprietà Saldato
        /// </summary>
        public bool IsSaldatoPagamento { get; set; }


        ///PROPRIETà STANDARD
        public string IngenicoAuthCode { get; set; }
        public string IngenicoTicket { get; set; }
        public int? IngenicoTipoCard { get; set; }

        public string Note { get; set; }
        /// <summary>
        /// Priorita is non-nullable here, unlike in the free due-date classes.
        /// </summary>
        public int Priorita { get; set; }

    }
}
