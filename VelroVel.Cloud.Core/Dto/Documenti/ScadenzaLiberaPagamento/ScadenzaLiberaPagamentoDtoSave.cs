using System;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;


namespace VelroVel.Cloud.Core.Dto.Documenti.ScadenzaLiberaPagamento
{
    /// <summary>
    /// Save payload for a free payment due date; SoggettoId is the customer it belongs to.
    /// </summary>
    public class ScadenzaLiberaPagamentoDtoSave: BaseEntityDtoSave
    {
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
		/// Corrisponde alla modalità di incasso che deve essere aggiunta alla fattura
		/// </summary>
		public long ModalitaIncassoId { get; set; }

        /// <summary>
        /// Corrisponde alla data in cui è associato a tutti i crediti, ad eccezione di quelli i cui metodi di pagamento non prevedono una scadenza
        /// </summary>
        public DateTime? DataScadenza { get; set; }

        /// <summary>
        /// Corrisponde alla differenza tra il totale della fattura ed il totale dei pagamenti schedulati
        /// Ad esempio la differenza fa 2 euro, quindi concludendo la fattura viene inserito un buono di 2 euro
        /// </summary>
        public decimal ImportoDaIncassare { get; set; }


        /// <summary>
        /// BuonoId can be null, since not every due date carries a voucher.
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
        /// Priorita is nullable here, so an unset value stays null rather than 0.
        /// </summary>
        public int? Priorita { get; set; }

        #endregion
    }
}
