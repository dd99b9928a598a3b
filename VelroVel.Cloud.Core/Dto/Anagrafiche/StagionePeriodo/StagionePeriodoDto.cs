/*
 * Read model holding just a code and a description on top of BaseAziendaEntityDto.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.StagionePeriodo
{
    public class StagionePeriodoDto : Base.BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }

        public StagionePeriodoDto()
        {
        }
    }
}
