using VelroVel.Cloud.Core.Entities.Base;
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class RegistrazioneIncasso : BaseAziendaAnagraficaEntity
    {
        //virtual RegistrazioneTestata
        public virtual RegistrazioneTestata RegistrazioneTestata { get; set; }
        //NOT required
        public long? RegistrazioneTestataId { get; set; }



        //required
        public RegistrazioneIncassoPagamentoType RegistrazioneIncassoPagamentoType { get; set; }



        //required
        public int NumeroPagamenti { get; set; }

        //required
        public bool IsFlagExport { get; set; }



        //virtual Valuta
        public virtual Valuta Valuta { get; set; }
        //NOT required
        public long? ValutaId { get; set; }



        //required
        public decimal Importo { get; set; }



        //NOT required
        public DateTime? DataIncasso { get; set; }

        //NOT required
        public DateTime? DataChiusura { get; set; }

    }
}
