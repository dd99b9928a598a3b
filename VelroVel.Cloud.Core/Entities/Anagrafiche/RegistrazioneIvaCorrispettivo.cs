using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class RegistrazioneIvaCorrispettivo : BaseAziendaAnagraficaEntity
    {
        //virtual RegistrazioneTestata
        public virtual RegistrazioneTestata RegistrazioneTestata { get; set; }
        //NOT required
        public long? RegistrazioneTestataId { get; set; }

        //virtual Cassa
        public virtual Cassa Cassa { get; set; }
        //NOT required
        public long? CassaId { get; set; }



        //NOT required
        public DateTime? Data { get; set; }

        //NOT required
        public DateTime? DataOraChiusura { get; set; }


        //NOT required
        public string CodiceIva { get; set; }
        
        //required
        public decimal AliquotaIva { get; set; }

        //required
        public decimal Imponibile { get; set; }

        //required
        public decimal Importo { get; set; }

        //required
        public decimal Iva { get; set; }

        //required
        public bool IsFlagExport { get; set; }



        //NOT required
        public string NaturaIva { get; set; }

    }
}
