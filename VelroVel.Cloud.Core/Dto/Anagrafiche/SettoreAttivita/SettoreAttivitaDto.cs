/*
 * Read-side sector record holding a code, a description and an optional link to a
 * CategoriaAttivita. It also carries that category's description for display.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.SettoreAttivita
{
    public class SettoreAttivitaDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string CategoriaAttivitaDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public System.Nullable<long> CategoriaAttivitaId { get; set; }
		
        public SettoreAttivitaDto()
        {
        }
    }
}
