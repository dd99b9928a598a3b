/*
 * Save shape for the link: MagazzinoId is a non-nullable long, while the neighbour id may be null.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MagazzinoMagazzinoLimitrofo
{
    public class MagazzinoMagazzinoLimitrofoDtoSave : BaseCodiceDtoSave
    {
        public long MagazzinoId { get; set; }
        public long? MagazzinoLimitrofoId { get; set; }
    }
}
