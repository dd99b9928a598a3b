/*
 * Read shape of one message attached to an Automazione: its order, notification type and the
 * linked MessaggioAutomatico id. For display it adds that message's active flag, description and
 * separate email, SMS and app texts, none of which AutomazioneMessaggioDtoSave carries.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AutomazioneMessaggio
{
    public class AutomazioneMessaggioDto : Base.BaseAziendaEntityDto
    {
        public string TipoNotificaAutomazioneTypeDescrizione { get; set; }
        public bool MessaggioAutomaticoIsAttivo { get; set; }
        public string MessaggioAutomaticoMessaggioEmail { get; set; }
        public string MessaggioAutomaticoMessaggioSms { get; set; }
        public string MessaggioAutomaticoMessaggioApp { get; set; }
        public string MessaggioAutomaticoDescrizione { get; set; }
        public string Codice { get; set; }
        public int Ordinamento { get; set; }
        public FwkEnumeratori.TipoNotificaAutomazioneType TipoNotificaAutomazioneType { get; set; }
        public long MessaggioAutomaticoId { get; set; }
        public long AutomazioneId { get; set; }


    }
}
