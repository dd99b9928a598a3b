using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class ConteggioPersone : BaseAziendaCodiceEntity
    {

        //virtual ConteggioPersoneKpi
        public virtual ConteggioPersoneKpi ConteggioPersoneKpi { get; set; }
        //required
        public long ConteggioPersoneKpiId { get; set; }




        //required
        public decimal Conteggio { get; set; }

        //required
        //questo DateTime deve essere up to miliseconds
        public DateTime DataOraInizioConteggio { get; set; }
        

    }
}
