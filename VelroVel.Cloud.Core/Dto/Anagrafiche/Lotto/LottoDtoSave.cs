/*
 * Save shape for a Lotto; an omitted DataCreazioneLotto stays DateTime.MinValue.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Lotto
{
    public class LottoDtoSave : BaseCodiceDtoSave
    {
        public DateTime DataCreazioneLotto { get; set; }
        public bool IsAttivo { get; set; }
    }
}
