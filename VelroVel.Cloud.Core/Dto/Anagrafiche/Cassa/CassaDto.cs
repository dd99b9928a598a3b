/*
 * Carries a Cassa record: Codice and Descrizione plus nullable MagazzinoId and AreaCompetenzaId,
 * each with a matching description string.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Cassa
{
    public class CassaDto : BaseAziendaEntityDto
    {
        public string MagazzinoDescrizione { get; set; }
        public string AreaCompetenzaDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? AreaCompetenzaId { get; set; }
        public long? MagazzinoId { get; set; }
    }
}
