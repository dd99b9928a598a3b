/*
 * Read model for a DistintaBase header: code, description, the owning ProdottoId, and a composed
 * product description string.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBase
{
    public class DistintaBaseDto : Base.BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long ProdottoId { get; set; }
        public string ProdottoDescrizioneComposita { get; set; }


        public DistintaBaseDto()
        {
        }
    }
}
