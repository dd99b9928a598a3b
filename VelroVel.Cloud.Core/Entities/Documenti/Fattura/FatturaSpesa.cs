using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti.Fattura
{
    /// <summary>
    /// Entità per le spese della fattura
    /// </summary>
    public class FatturaSpesa : BaseSpesaDocumentoEntity
    {
        #region Properties

        #region FK 
        /// <summary>
        /// Fattura
        /// </summary>
        public virtual Fattura Fattura { get; set; }

        /// <summary>
        /// Id di Fattura
        /// </summary>
        public long FatturaId { get; set; }
        #endregion FK
        #endregion Properties
    }
}
