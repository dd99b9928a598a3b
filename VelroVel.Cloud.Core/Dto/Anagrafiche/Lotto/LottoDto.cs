/*
 * Read model for a Lotto: a code, a non-nullable creation date and an active flag.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Lotto
{
    public class LottoDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public DateTime DataCreazioneLotto { get; set; }
        public bool IsAttivo { get; set; }
    }
}
