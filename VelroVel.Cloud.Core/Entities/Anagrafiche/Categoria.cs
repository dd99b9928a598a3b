/*
 * Category record that can nest under a parent Categoria, which builds a tree. It also carries a
 * CategoriaGruppo link, a nature enum and an active flag.
 */
namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using VelroVel.Cloud.Core.Entities.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    /// <summary>
    /// Rappresenta l'entità Categoria.
    /// </summary>
    public class Categoria : BaseAziendaAnagraficaEntity, IBasePathEntity
    {

        public virtual CategoriaGruppo CategoriaGruppo { get; set; }

        public Nullable<long> CategoriaGruppoId { get; set; }

        /// <summary>
        /// A null CategoriaPadreId marks a root category. The self-reference lets categories nest
        /// to any depth.
        /// </summary>
        public virtual Categoria CategoriaPadre { get; set; }

        public Nullable<long> CategoriaPadreId { get; set; }

        public NaturaCategoriaType NaturaCategoriaType { get; set; }

        public bool IsAttiva { get; set; }

        /// <summary>
        /// NotMapped, so Path is never stored and exists only on the in-memory object.
        /// </summary>
        [NotMapped]
        public string Path { get; set; }

    }

}
