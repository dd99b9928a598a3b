using System;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScadenzaLiberaPagamento
{
    /// <summary>
    /// Read model for a free payment due date that is not tied to an invoice, with display fields
    /// for the payment method.
    /// </summary>
    public class ScadenzaLiberaPagamentoDto: BaseAziendaEntityDto
    {
        /// <summary>
        /// Corrisponde alla descrizione della modalità di incasso
        /// </summary>
        public string ModalitaIncassoDescrizione { get; set; }
        public string ModalitaIncassoCodice { get; set; }

        /// <summary>
        /// Corrisponde al soggetto cliente al quale deve andare associata la scadenza
        /// </summary>
        public long? SoggettoId { get; set; }

        /// <summary>
        /// Corrisponde alla data in cui è stata generata la scadenza libera
        /// </summary>
        public DateTime? DataOraDocumento { get; set; }

        /// <summary>
        /// Corrisponde ad un eventuale riferimento alfanumerico la quale descrive la scnadenza
        /// </summary>
        public string NumeroDocumento { get; set; }

        /// <summary>
        /// Corrisponde alla tipologia della scadenza libera
        /// ES: NCR (Nota credito refence), TICHET, BUONO, NC (Nota credito)
        /// </summary>
        public string IdentificativoTipologiaDocumento { get; set; }


        #region COPIA PROPRIETA' DI BUONO

		/// <summary>
		/// ModalitaIncassoId is a non-nullable long, so an unset payment method reads as 0.
		/// </summary>
		public long ModalitaIncassoId { get; set; }

		public DateTime? DataScadenza { get; set; }

		/// <summary>
		/// ImportoDaIncassare is the amount still due and ImportoIncassato the amount received;
		/// they are carried as separate values.
		/// </summary>
		public decimal ImportoDaIncassare { get; set; }


        public long? BuonoId { get; set; }

        ///PROPRIETà RENDICONTO

        /// <summary>
        /// Corrisponde alla somma degli incassi
        /// </summary>
        public decimal ImportoIncassato { get; set; }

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
        /// Priorita is nullable in this family, unlike the pre-bill payment classes, so an unset
        /// value stays null instead of 0.
        /// </summary>
        public int? Priorita { get; set; }

        #endregion
    }
}
