using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Preconto;

namespace VelroVel.Cloud.Core.Entities.Documenti.Preconto
{
    /// <summary>
    /// Tabella di collegamento tra PrecontoPagamento e PrecontoIncasso
    /// </summary>
    public class PrecontoPagamentoPrecontoIncasso : BaseAziendaEntity
    {
        # region Associazioni               

        /// <summary>
        /// Pagamento Preconto
        /// </summary>
        public virtual PrecontoPagamento PrecontoPagamento { get; set; }

        /// <summary>
        /// PK di PrecontoPagamento
        /// </summary>
        public long PrecontoPagamentoId { get; set; }

        /// <summary>
        /// Incasso del Preconto
        /// </summary>
        public virtual PrecontoIncasso PrecontoIncasso { get; set; }

        /// <summary>
        /// PK di PrecontoIncasso
        /// </summary>
        public long PrecontoIncassoId { get; set; }
        # endregion Associazioni
    }
}
