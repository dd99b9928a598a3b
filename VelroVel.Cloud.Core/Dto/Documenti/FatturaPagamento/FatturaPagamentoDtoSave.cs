/*
 * Carries the writable fields of an invoice payment line, inheriting BaseEntityDtoSave. Its
 * members match FatturaPagamentoDtoIudSave one for one.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento
{
    /// <summary>
    /// SAVE PAGAMENTO FATTURA
    /// </summary>
    public class FatturaPagamentoDtoSave : BaseEntityDtoSave
    {
        //CAMPI DB
        public long FatturaId { get; set; }
        public long ModalitaIncassoId { get; set; }
        public System.DateTime? DataScadenza { get; set; }
        public decimal ImportoIncassato { get; set; }
        public decimal ImportoDaIncassare { get; set; }
        public long? BuonoId { get; set; }
        public System.DateTime? DataIncasso { get; set; }
        public bool IsSaldatoPagamento { get; set; }
        public string IngenicoAuthCode { get; set; }
        public string IngenicoTicket { get; set; }
        public int? IngenicoTipoCard { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Priorita is int?, so null stays distinct from 0; nothing here orders lines by it or
        /// checks it against other lines.
        /// </summary>
        public int? Priorita { get; set; }
    }
}
