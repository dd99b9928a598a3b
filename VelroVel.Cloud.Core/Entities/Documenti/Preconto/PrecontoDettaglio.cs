using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti.Preconto
{
    /// <summary>
    /// Entità per la riga del preconto
    /// </summary>
    public class PrecontoDettaglio : BaseDettaglioDocumentoEntity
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
