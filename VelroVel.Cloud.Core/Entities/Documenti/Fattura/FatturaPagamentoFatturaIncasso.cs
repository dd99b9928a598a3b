using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Fattura;

namespace VelroVel.Cloud.Core.Entities.Documenti.Fattura
{
    /// <summary>
    /// Tabella di collegamento tra FatturaPagamento e FatturaIncasso
    /// </summary>
    public class FatturaPagamentoFatturaIncasso : BaseAziendaEntity
    {
        # region Associazioni
        /// <summary>
        /// Pagamento della fattura
        /// </summary>
        public virtual FatturaPagamento FatturaPagamento { get; set; }

        /// <summary>
        /// PK di FatturaPagamento
        /// </summary>
        public long FatturaPagamentoId { get; set; }

        /// <summary>
        /// Incasso della fattura
        /// </summary>
        public virtual FatturaIncasso FatturaIncasso { get; set; }

        /// <summary>
        /// PK di FatturaIncasso
        /// </summary>
        public long FatturaIncassoId { get; set; }
        # endregion Associazioni
    }
}
