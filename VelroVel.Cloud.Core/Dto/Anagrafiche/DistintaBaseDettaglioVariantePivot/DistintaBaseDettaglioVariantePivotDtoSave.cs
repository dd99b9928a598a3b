/*
 * Declares no members of its own, so a save carries only what BaseEntityDtoSave provides.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglioVariantePivot
{
    public class DistintaBaseDettaglioVariantePivotDtoSave : BaseEntityDtoSave
    {      
        
    }
}
