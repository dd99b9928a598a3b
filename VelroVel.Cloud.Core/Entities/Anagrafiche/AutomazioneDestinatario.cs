/*
 * A join row that attaches one ListaDestinatario to one Automazione. Both keys are required longs,
 * so neither side can be missing.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class AutomazioneDestinatario : BaseAziendaCodiceEntity
    {
        public virtual ListaDestinatario ListaDestinatario { get; set; }
        public long ListaDestinatarioId { get; set; }

        public virtual Automazione Automazione { get; set; }
        public long AutomazioneId { get; set; }
    }
}
