/*
 * Attaches one MessaggioAutomatico to one Automazione, with an int Ordinamento and a notification
 * type. Both keys are required longs, so every row names both sides.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class AutomazioneMessaggio : BaseAziendaCodiceEntity
    {
        public int Ordinamento { get; set; }
        public TipoNotificaAutomazioneType TipoNotificaAutomazioneType { get; set; }

        public virtual MessaggioAutomatico MessaggioAutomatico { get; set; }
        public long MessaggioAutomaticoId { get; set; }

        public virtual Automazione Automazione { get; set; }
        public long AutomazioneId { get; set; }
    }
}
