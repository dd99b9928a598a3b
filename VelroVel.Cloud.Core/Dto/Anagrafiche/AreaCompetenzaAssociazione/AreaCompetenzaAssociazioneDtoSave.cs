/*
 * Write shape of that link: entity, record and AreaCompetenza ids, all non-nullable.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AreaCompetenzaAssociazione
{
    public class AreaCompetenzaAssociazioneDtoSave : BaseEntityDtoSave
    {
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        public long AreaCompetenzaId { get; set; }
    }
}
