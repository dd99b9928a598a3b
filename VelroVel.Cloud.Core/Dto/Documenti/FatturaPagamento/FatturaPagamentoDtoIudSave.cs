/*
 * Carries the same payment fields as FatturaPagamentoDtoSave but inherits BaseEntityDtoIudSave. A
 * field added to one of the two classes must be added to the other by hand.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento
{
    /// <summary>
    /// IUDSAVE PAGAMENTO FATTURA
    /// </summary>
    public class FatturaPagamentoDtoIudSave : BaseEntityDtoIudSave
    {
        //CAMPI DB
        public long FatturaId { get; set; }
        public long ModalitaIncassoId { get; set; }
        public System.DateTime? DataScadenza { get; set; }
        public decimal ImportoIncassato { get; set; }
        public decimal ImportoDaIncassare { get; set; }
        /// <summary>
        /// BuonoId, DataIncasso, DataScadenza, IngenicoTipoCard and Priorita are nullable. The two
        /// amounts are not, and default to 0.
        /// </summary>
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
