/*
 * Links one article to another through two ids; both are non-nullable longs, so an unset link
 * reads as 0 rather than null.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloCorrelato
{
    public class ArticoloCorrelatoDto : BaseAziendaEntityDto
    {

        public long ArticoloId { get; set; }

        public long ArticoloCorrelatoId { get; set; }


    }
}
