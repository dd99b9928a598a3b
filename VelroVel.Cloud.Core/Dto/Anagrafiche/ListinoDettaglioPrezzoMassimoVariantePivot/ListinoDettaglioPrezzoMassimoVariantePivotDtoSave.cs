/*
 * Adds no members; a save carries only the fields of BaseEntityDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglioPrezzoMassimoVariantePivot{
	public class ListinoDettaglioPrezzoMassimoVariantePivotDtoSave : BaseEntityDtoSave
    {
      
	}
}
