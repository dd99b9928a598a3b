using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Indica le categorie di riferimento per la combinazione di pietanza
    /// Per default non ho categoria di riferimento, per cui tutte le categorie di pietanze possono entrare a far parte del menu
    /// </summary>
    public class CategoriaCombinazione : BaseAziendaCodiceEntity
    {
        /// <summary>
        /// Both keys are required; with no row for a combination, every dish category is allowed.
        /// </summary>
        public virtual Categoria Categoria { get; set; }
        public long CategoriaId { get; set; }

        public virtual Combinazione Combinazione { get; set; }
        public long CombinazioneId { get; set; }

        #region PropriertÔøΩ non mappate

        /// <summary>
        /// Not persisted; filled at runtime for display.
        /// </summary>
        [NotMapped]
        public string CategoriaCombinazioneDescrizioneComposita { get; set; }       

        #endregion
    }
}
