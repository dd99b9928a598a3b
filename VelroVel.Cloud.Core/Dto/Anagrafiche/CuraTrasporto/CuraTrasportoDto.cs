/*
 * Read model holding just a code and a description on top of BaseAziendaEntityDto.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CuraTrasporto
{
    public class CuraTrasportoDto : Base.BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }

        public CuraTrasportoDto()
        {
        }
    }
}
