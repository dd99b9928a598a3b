/*
 * Save-side counterpart of ArticoloCorrelatoDto with the same two ids, built on BaseEntityDtoSave;
 * an omitted id arrives as 0, never null, so a missing id looks the same as a zero one.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloCorrelato
{
    public class ArticoloCorrelatoDtoSave : BaseEntityDtoSave
    {

        public long ArticoloId { get; set; }

        public long ArticoloCorrelatoId { get; set; }


    }
}
