/*
 * Holds a Codice and Descrizione pair on top of BaseAziendaEntityDto; both strings stay null
 * unless set.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System.CodeDom;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AreaCompetenza
{
    public class AreaCompetenzaDto : BaseAziendaEntityDto
    {

        public string Codice { get; set; }

        public string Descrizione { get; set; }

      
    }
}
