/*
 * Save shape of a Cassa, adding just the nullable MagazzinoId and AreaCompetenzaId, without the
 * description strings of CassaDto.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Cassa
{
    public class CassaDtoSave : BaseCodiceDescrizioneDtoSave
    {        
        public long? AreaCompetenzaId { get; set; }
        public long? MagazzinoId { get; set; }
    }
}
