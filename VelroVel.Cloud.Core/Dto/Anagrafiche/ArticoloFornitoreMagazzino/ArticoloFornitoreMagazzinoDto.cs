/*
 * Ties ArticoloFornitoreId, ArticoloId and MagazzinoId together as three non-nullable ids on
 * BaseAziendaEntityDto, each reading 0 when absent.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloFornitoreMagazzino
{
    public class ArticoloFornitoreMagazzinoDto : BaseAziendaEntityDto {
    
        public long ArticoloFornitoreId { get; set; }
        public long ArticoloId { get; set; }
        public long MagazzinoId { get; set; }
    
    }
}
