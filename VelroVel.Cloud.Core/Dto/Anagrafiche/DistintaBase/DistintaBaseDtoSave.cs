/*
 * Write payload adding only ProdottoId to the fields of BaseCodiceDescrizioneEmptyAllowedDtoSave.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBase
{
    public class DistintaBaseDtoSave : Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long ProdottoId { get; set; }

        public DistintaBaseDtoSave()
        {
        }
    }
}
