/*
 * Write-side counterpart of CategoriaCombinazioneDto: only the two ids are sent, with no composite
 * description field.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaCombinazione
{
    public class CategoriaCombinazioneDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public long CategoriaId { get; set; }
        public long CombinazioneId { get; set; }


        public CategoriaCombinazioneDtoSave()
        {
        }
    }
}
