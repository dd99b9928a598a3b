using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class MagazzinoMagazzinoLimitrofo : BaseAziendaCodiceEntity
    {
        //virtual Magazzino1
        public virtual Magazzino Magazzino {get;set;}
        //required
        public long MagazzinoId { get; set; }

        //virtual Magazzino2
        public virtual Magazzino MagazzinoLimitrofo { get; set; }
        //NOT required
        public long? MagazzinoLimitrofoId { get; set; }

    }
}
