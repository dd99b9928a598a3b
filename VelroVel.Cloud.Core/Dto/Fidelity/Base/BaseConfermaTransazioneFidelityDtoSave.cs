/*
 * Request body for confirming a fidelity transaction: CodiceTesseraFidelity and GuidDocumento are
 * marked [Required] for model validation, while the two reward id lists are optional.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity.Base
{
    public class BaseConfermaTransazioneFidelityDtoSave 
    {
        /// <summary>
        /// Both lists are created here, so a new instance never starts with null lists and code can
        /// add to them or iterate them directly.
        /// </summary>
        public BaseConfermaTransazioneFidelityDtoSave()
        {
            this.ArticoliPremioIds = new List<long>();
            this.CouponRegolePremioIds = new List<long>();   
        }

        [Required]
        public string CodiceTesseraFidelity { get; set; }

        [Required]
        public string GuidDocumento { get; set; }

        public List<long> ArticoliPremioIds { get; set; }

        public List<long> CouponRegolePremioIds { get; set; }
    }
}
