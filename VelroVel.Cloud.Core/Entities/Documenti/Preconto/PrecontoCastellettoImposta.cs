using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Preconto;

namespace VelroVel.Cloud.Core.Entities.Documenti.Preconto
{
    /// <summary>
    /// Entità per la tabella del castelletto IVA della testata del Preconto
    /// </summary>
    public class PrecontoCastellettoImposta : BaseCastellettoImpostaDocumentoEntity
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
