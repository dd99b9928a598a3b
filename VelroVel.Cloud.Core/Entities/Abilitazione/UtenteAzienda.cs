/*
 * Join row assigning one Utente to one Azienda through AziendaAppartenenza, both required.
 * IsPredefinito is a plain flag, and nothing here keeps it unique per Utente.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class UtenteAzienda : BaseAziendaEntity
    {
        public virtual Azienda AziendaAppartenenza { get; set; }
        public long AziendaAppartenenzaId { get; set; }
        public virtual Utente Utente { get; set; }
        public long UtenteId { get; set; }
        public bool IsPredefinito { get; set; }
    }
}
