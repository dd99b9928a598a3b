/*
 * Opzione extends BaseAziendaOpzioneEntity with one extra string, CampoAggiuntivo1.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche.Opzione
{
    public class Opzione : BaseAziendaOpzioneEntity
    {
        public string CampoAggiuntivo1 { get; set; }
    }
}
