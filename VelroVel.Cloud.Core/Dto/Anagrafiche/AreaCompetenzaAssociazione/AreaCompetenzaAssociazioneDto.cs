/*
 * Read shape linking an AreaCompetenza to any record through EntitaId and RecordId, adding the
 * area's code and description.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AreaCompetenzaAssociazione
{
    public class AreaCompetenzaAssociazioneDto : BaseAziendaEntityDto
    {
        public string AreaCompetenzaDescrizione { get; set; }
        public string AreaCompetenzaCodice { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        public long AreaCompetenzaId { get; set; }
    }
}
