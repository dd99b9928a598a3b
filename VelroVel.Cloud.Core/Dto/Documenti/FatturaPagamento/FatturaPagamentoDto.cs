/*
 * Holds one payment line of an invoice. It has a required FatturaId and ModalitaIncassoId, the
 * amounts collected and still to collect, optional dates, BuonoId and Priorita, and three
 * Ingenico-prefixed fields. It also carries the code and description that go with
 * ModalitaIncassoId.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento
{
    /// <summary>
    /// DTO FATTURA FATTURA PAGAMENTO
    /// </summary>
    public class FatturaPagamentoDto : BaseAziendaEntityDto
    {
        //TABELLE ESTERNE
        public string ModalitaIncassoDescrizione { get; set; }
        public string ModalitaIncassoCodice { get; set; }

        //CAMPI DB
        public long FatturaId { get; set; }
        public long ModalitaIncassoId { get; set; }
        public System.DateTime? DataScadenza { get; set; }
        /// <summary>
        /// ImportoIncassato and ImportoDaIncassare are separate non-nullable decimals that default
        /// to 0. IsSaldatoPagamento is stored on its own and is not derived from them here.
        /// </summary>
        public decimal ImportoIncassato { get; set; }
        public decimal ImportoDaIncassare { get; set; }
        public long? BuonoId { get; set; }
        public System.DateTime? DataIncasso { get; set; }
        public bool IsSaldatoPagamento { get; set; }
        public string IngenicoAuthCode { get; set; }
        public string IngenicoTicket { get; set; }
        public int? IngenicoTipoCard { get; set; }
        public string Note { get; set; }
        public int? Priorita { get; set; }
    }
}
