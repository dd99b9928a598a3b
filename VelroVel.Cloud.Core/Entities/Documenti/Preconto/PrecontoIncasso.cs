using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti.Preconto
{
    /// <summary>
    /// Entità per l'incasso del preconto
    /// </summary>
    public class PrecontoIncasso : BaseIncassoDocumentoEntity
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
