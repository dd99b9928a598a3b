using System;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Documenti.VwScadenzaFatturaPagamentoeScadenzaLiberaPagamento
{
    /// <summary>
    /// Row of a combined view that merges invoice payment due dates and free due dates; FatturaId
    /// and FatturaPagamentoId tell which kind a row is.
    /// </summary>
    public class VwScadenzaFatturaPagamentoeScadenzaLiberaPagamentoDto: BaseAziendaEntityDto
    {
        /// <summary>
        /// Corrisponde alla descrizione della modalità di incasso
        /// </summary>
        public string ModalitaIncassoDescrizione { get; set; }
        public string ModalitaIncassoCodice { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string SoggettoCodice { get; set; }
        /// <summary>
        /// Both customer and supplier flags are carried, so one subject can be both at once.
        /// </summary>
        public bool SoggettoIsCliente { get; set; }
        public bool SoggettoIsFornitore { get; set; }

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


        /// <summary>
        /// These ids are nullable because a free due-date row has no invoice behind it.
        /// </summary>
        public long? FatturaId { get; set; }
        public long? FatturaPagamentoId { get; set; }

        #region COPIA PROPRIETA' DI BUONO

		/// <summary>
		/// ModalitaIncassoId is non-nullable, so an unset value reads as 0.
		/// </summary>
		public long ModalitaIncassoId { get; set; }

		public DateTime? DataScadenza { get; set; }

		public decimal ImportoDaIncassare { get; set; }


        /// <summary>
        /// BuonoId is optional; null means the row has no voucher.
        /// </summary>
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
        /// Priorita is nullable, matching the free due-date classes rather than the pre-bill
        /// payment ones.
        /// </summary>
        public int? Priorita { get; set; }

        #endregion
    }
}
