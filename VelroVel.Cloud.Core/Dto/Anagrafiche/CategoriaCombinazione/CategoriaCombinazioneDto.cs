/*
 * Carries the pair of ids that links a category to a combination, plus a ready-composed
 * description string, on top of BaseAziendaEntityDto's members.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaCombinazione
{
    public class CategoriaCombinazioneDto : Base.BaseAziendaEntityDto
    {
        public long CategoriaId { get; set; }
        public long CombinazioneId { get; set; }
        public string CategoriaCombinazioneDescrizioneComposita { get; set; }


        public CategoriaCombinazioneDto()
        {
        }
    }
}
