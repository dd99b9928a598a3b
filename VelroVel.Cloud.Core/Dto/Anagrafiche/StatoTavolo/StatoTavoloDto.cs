/*
 * Read-side table-state record holding a code, a description and an integer priority, which
 * defaults to 0 when unassigned.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.StatoTavolo
{
    public class StatoTavoloDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public int Priorita { get; set; }
        
        public StatoTavoloDto()
        {
        }
    }
}
