/*
 * Carries menu-engineering results: average margin, average popularity and a list of per-product
 * rows.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.MenuEngineering
{
    public class MenuEngineeringDto
    {
        public MenuEngineeringDto()
        {
            // A new instance starts with an empty, non-null row list.
            MenuEngineeringMarginalitaEPietanzeVenduteDataDtos = new List<MenuEngineeringMarginalitaEPietanzeVenduteDto>();
        }
        public decimal MediaMarginalita { get; set; }

        public decimal MediaPopolarita { get; set; }

        public List<MenuEngineeringMarginalitaEPietanzeVenduteDto> MenuEngineeringMarginalitaEPietanzeVenduteDataDtos { get; set; }
    }
}
