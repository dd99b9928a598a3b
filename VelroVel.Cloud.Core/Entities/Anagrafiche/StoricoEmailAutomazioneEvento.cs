/*
 * Records one event on a StoricoEmailAutomazione entry: its event type, a free-text reason, and
 * the clicked link. The link is kept both as raw text and as an optional Link key, so a click can
 * be stored even when no Link row matches.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class StoricoEmailAutomazioneEvento : BaseAziendaCodiceEntity
    {
        public virtual StoricoEmailAutomazione StoricoEmailAutomazione { get; set; }
        public long StoricoEmailAutomazioneId { get; set; }

        public EmailAutomazioneEventoType EmailAutomazioneEventoType { get; set; }
        public string Reason { get; set; }
        public string LinkCliccato { get; set; }

        public virtual Link Link { get; set; }
        public long? LinkId { get; set; }
    }
}
