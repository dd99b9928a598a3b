/*
 * Links an Articolo to a CategoriaGruppo through two required foreign keys, with an Ordine
 * position and an IsInclusa flag.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class CategoriaGruppoArticolo : BaseAziendaAnagraficaEntity
    {
        public virtual CategoriaGruppo CategoriaGruppo { get; set; }
        public long CategoriaGruppoId { get; set; }
        public virtual Articolo Articolo { get; set; }
        public long ArticoloId { get; set; }
        public int Ordine { get; set; }
        public bool IsInclusa { get; set; }
    }
}
