using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento
{
    /// <summary>
    /// DTO FATTURA FATTURA PAGAMENTO SMART
    /// </summary>
    public class FatturaPagamentoSmartDto
    {
        //CAMPI DB
        public long Id { get; set; }
        /// <summary>
        /// Reduced projection that does not inherit the base entity DTO, so it carries its own Id
        /// and no company fields.
        /// </summary>
        public long ModalitaIncassoId { get; set; }

        //TABELLE ESTERNE
        public string ModalitaIncassoDescrizione { get; set; }

        //CAMPI DB
        public System.DateTime? DataScadenza { get; set; }
        /// <summary>
        /// Only the amounts and due date are carried, enough to list instalments without the
        /// card-terminal fields.
        /// </summary>
        public decimal ImportoIncassato { get; set; }
        public decimal ImportoDaIncassare { get; set; }
    }
}
