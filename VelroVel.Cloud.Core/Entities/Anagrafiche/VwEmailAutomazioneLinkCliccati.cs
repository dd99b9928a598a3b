/*
 * Holds a click count and a target URL under one Automazione. It derives from BaseAziendaEntity,
 * not from the anagrafica or codice base classes.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class VwEmailAutomazioneLinkCliccati : BaseAziendaEntity
    {
        public virtual Automazione Automazione { get; set; }
        public long AutomazioneId { get; set; }


        public int NumeroClick { get; set; }

        public string UrlObiettivo { get; set; }
    }
}
