using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Preconto;

namespace VelroVel.Cloud.Core.Entities.Documenti.Preconto
{
    /// <summary>
    /// Entità per il pagamento del preconto
    /// </summary>
    public class PrecontoPagamento : BasePagamentoDocumentoEntity
    {
        #region Properties

        #region FK 
        /// <summary>
        /// Preconto
        /// </summary>
        public virtual Preconto Preconto { get; set; }

        /// <summary>
        /// Id di Preconto
        /// </summary>
        public long PrecontoId { get; set; }
        #endregion FK
        #endregion Properties
    }
}
