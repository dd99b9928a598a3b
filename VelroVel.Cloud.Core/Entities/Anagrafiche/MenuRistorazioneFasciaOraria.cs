using VelroVel.Cloud.Core.Entities.Base;
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class MenuRistorazioneFasciaOraria : BaseAziendaCodiceEntity
    {


        //virtual MenuRistorazione
        public virtual MenuRistorazione MenuRistorazione { get; set; }
        //required
        public long MenuRistorazioneId { get; set; }

        //required
        public GiornoSettimanaType GiornoSettimanaType { get; set; }

        //NOT required
        public DateTime? OrarioInizio { get; set; }

        //NOT required
        public int? DurataMinuti { get; set; }

    }
}
