/*
 * Holds the write shape for one payment line of a preconto on the BaseEntityDtoIudSave base, and a
 * reduced read shape with only the id, payment method, due date and the two amounts. The full
 * shape adds the optional BuonoId, the cash-in date, the settled flag, three card fields, notes
 * and a priority.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;


namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento
{
    public class PrecontoPagamentoDtoIudSave: BaseEntityDtoIudSave
    {
		/// <summary>
		/// PrecontoId is a non-nullable long here, unlike the nullable one on detail rows, so an
		/// unset header link reads as 0.
		/// </summary>
		public long PrecontoId { get; set; }

		public long ModalitaIncassoId { get; set; }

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
        public int Priorita { get; set; }

    }

    public class PrecontoPagamentoSmartDto
    {
        public long Id { get; set; }
        public long ModalitaIncassoId { get; set; }
        public string ModalitaIncassoDescrizione { get; set; }
        public DateTime? DataScadenza { get; set; }
        public decimal ImportoIncassato { get; set; }

        public decimal ImportoDaIncassare { get; set; }

    }

}
