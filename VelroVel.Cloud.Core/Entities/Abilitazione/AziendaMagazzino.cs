/*
 * Join row between an Azienda, as AziendaAssociata, and a Magazzino; both are required because
 * their Id columns are non-nullable.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class AziendaMagazzino : BaseAziendaEntity
    {
        public virtual Azienda AziendaAssociata { get; set; }
        public long AziendaAssociataId { get; set; }

        public virtual Anagrafiche.Magazzino Magazzino { get; set; }
        public long MagazzinoId { get; set; }
    }
}
