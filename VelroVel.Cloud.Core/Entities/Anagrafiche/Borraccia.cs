using System;
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class Borraccia : BaseAziendaAnagraficaEntity
    {

        //virtual Magazzino
        public virtual Magazzino Magazzino { get; set; }
        //NOT required
        public long? MagazzinoId { get; set; }



        //required
        public bool IsAttiva { get; set; }

        //NOT required
        public DateTime? DataValidazione { get; set; }

        //NOT required
        public string Note { get; set; }

        //NOT required
        public string NomePersonalizzato { get; set; }

        //NOT required
        public decimal? Prezzo { get; set; }

    }
}
