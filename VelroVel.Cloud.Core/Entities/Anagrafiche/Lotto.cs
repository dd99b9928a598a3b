using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class Lotto : BaseAziendaCodiceEntity
    {
        //required
        public DateTime DataCreazioneLotto { get; set; }

        //required
        public bool IsAttivo { get; set; }

    }
}
