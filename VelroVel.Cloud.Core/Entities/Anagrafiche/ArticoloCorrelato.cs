/*
 * Holds two references to Articolo, each paired with a non-nullable long key, so both ends of the
 * link always carry a value.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ArticoloCorrelato : BaseAziendaCodiceEntity
    {
        public virtual Articolo Articolo { get; set; }
        public long ArticoloId { get; set; }
        public virtual Articolo ArticolCorrelato { get; set; }
        public long ArticoloCorrelatoId { get; set; }
    }
}
