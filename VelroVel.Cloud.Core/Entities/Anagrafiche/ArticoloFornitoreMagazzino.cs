/*
 * Joins one ArticoloFornitore, one Articolo and one Magazzino in a single row. Each reference has
 * a non-nullable long key, so none of the three can be left empty.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ArticoloFornitoreMagazzino : BaseAziendaEntity
    {
        public virtual ArticoloFornitore ArticoloFornitore { get; set; }
        public long ArticoloFornitoreId { get; set; }
        public virtual Articolo Articolo { get; set; }
        public long ArticoloId { get; set; }
        public virtual Magazzino Magazzino { get; set; }
        public long MagazzinoId { get; set; }
    }
}
