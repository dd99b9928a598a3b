/*
 * Save shape for a KPI definition. UnitaMisuraId is nullable, so a definition can be saved without
 * a unit.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ConteggioPersoneKpi
{
    public class ConteggioPersoneKpiDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? UnitaMisuraId { get; set; }        
        public ConteggioPersoneKpiType ConteggioPersoneKpiType { get; set; }
    }
}
