/*
 * Read model for a ConteggioPersoneKpi definition, carrying its code, description, an optional
 * UnitaMisura link and a ConteggioPersoneKpiType enum.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ConteggioPersoneKpi
{
    public class ConteggioPersoneKpiDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }        
        public long? UnitaMisuraId { get; set; }       
        public ConteggioPersoneKpiType ConteggioPersoneKpiType { get; set; }
    }
}
