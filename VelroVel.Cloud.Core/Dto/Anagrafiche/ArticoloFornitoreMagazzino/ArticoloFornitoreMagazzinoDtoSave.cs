/*
 * Mirrors ArticoloFornitoreMagazzinoDto for writes with the same three ids on BaseEntityDtoSave;
 * it has no description fields, so a save carries identifiers only, and each omitted id arrives as
 * 0.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloFornitoreMagazzino{
    public class ArticoloFornitoreMagazzinoDtoSave : BaseEntityDtoSave
    {
    
        public long ArticoloFornitoreId { get; set; }

        public long ArticoloId { get; set; }

        public long MagazzinoId { get; set; }

	}
}
