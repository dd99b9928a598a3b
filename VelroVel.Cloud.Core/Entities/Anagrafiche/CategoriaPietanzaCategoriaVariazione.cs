using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Categorie di variaizoni che sono collegate ad una pietanza
    /// </summary>
    public class CategoriaPietanzaCategoriaVariazione : BaseAziendaCodiceEntity
    {
        /// <summary>
        /// Both keys point to Categoria; one is the dish category and the other the variation
        /// category, so the mapping must tell them apart.
        /// </summary>
        public virtual Categoria CategoriaPietanza { get; set; }
        public long CategoriaPietanzaId { get; set; }

        public virtual Categoria CategoriaVariazione { get; set; }
        public long CategoriaVariazioneId { get; set; }

        /// <summary>
        /// When true, the variation category must be chosen for the dish.
        /// </summary>
        public bool IsObbligatoria { get; set; }

        /// <summary>
        /// Indica che la variazione pu√≤ essere di norma visibile nella self order app
        /// - questo valore, a livello di configurazione automatica, viene copiato sulle pietanze delle categorie ristorazione
        /// </summary>
        public bool IsVisibileDispositivoSelfOrderApp { get; set; }

        /// <summary>
        /// Indica che la variazione pu√≤ essere di norma visibile nel totem
        /// - questo valore, a livello di configurazione automatica, viene copiato sulle pietanze delle categorie ristorazione
        /// </summary>
        public bool IsVisibileDispositivoTotem { get; set; }

    }
}
