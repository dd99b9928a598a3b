/*
 * Read-side record holding a code and a description. The empty constructor leaves both strings
 * null until they are assigned.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaAttivita
{
    public class CategoriaAttivitaDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        
        public CategoriaAttivitaDto()
        {
        }
    }
}
