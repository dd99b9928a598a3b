using System;
using VelroVel.Cloud.Core.Dto.Base;


namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento
{
    /// <summary>
    /// Read model for a pre-bill payment; unlike the save classes it adds
    /// ModalitaIncassoDescrizione for display.
    /// </summary>
    public class PrecontoPagamentoDto: BaseAziendaEntityDto
    {
        public string ModalitaIncassoDescrizione { get; set; }

		public long PrecontoId { get; set; }

		public long ModalitaIncassoId { get; set; }

		public DateTime? DataScadenza { get; set; }

		/// <summary>
		/// The amounts are decimal, so values such as 0.10 + 0.20 add up exactly to 0.30 with no
		/// binary rounding.
		/// </summary>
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
        /// Priorita is a plain int here, so an unset value reads as 0, while the free due-date
        /// classes use int? and can tell unset apart.
        /// </summary>
        public int Priorita { get; set; }

    }
}
