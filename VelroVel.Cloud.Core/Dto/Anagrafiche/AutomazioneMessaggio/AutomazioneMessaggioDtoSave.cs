/*
 * Write shape of an Automazione message link: order position, notification type and the two ids.
 * All are non-nullable, so unset values are 0 or the enum's zero value.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AutomazioneMessaggio
{
    public class AutomazioneMessaggioDtoSave : BaseCodiceDtoSave
    {
        public int Ordinamento { get; set; }
        public FwkEnumeratori.TipoNotificaAutomazioneType TipoNotificaAutomazioneType { get; set; }
        public long MessaggioAutomaticoId { get; set; }
        public long AutomazioneId { get; set; }
    }
}
