/*
 * Send counters split by channel, one sent count and one failed count each for SMS, automation
 * email and app notifications.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.StoricoInvio
{
    public class StoricoInvioConteggioPerMediumDto
    {
        public int SmsInviati { get; set; }
        public int SmsNonInviatiPerErrore { get; set; }
        public int EmailAutomazioneInviate { get; set; }
        public int EmailAutomazioneNonInviatePerErrore { get; set; }
        public int NotificheAppInviate { get; set; }
        public int NotificheAppNonInviatePerErrore { get; set; }
    }
}
