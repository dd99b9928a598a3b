/*
 * Read-side origin record holding a code, a description, three independent flags and an SMS text.
 * All flags default to false and the text defaults to null.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Origine
{
    public class OrigineDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public bool IsCliente { get; set; }
        public bool IsComanda { get; set; }
        public bool IsInvioNotificaAutomatica { get; set; }
        public string TestoNotificaSMS { get; set; }
		
        public OrigineDto()
        {
        }
    }
}
