/*
 * Stores a company option as a key-value pair of strings, optionally linked to a Magazzino, Cassa,
 * Postazione or Utente. Each link key is nullable, so a row may name any combination of them or
 * none.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Due
{
    public class TabOpzioni : BaseAziendaEntity
    {
        public string ChiaveOpzione { get; set; }
        public string ValoreOpzione { get; set; }
        public virtual Magazzino Magazzino { get; set; }
        public long? MagazzinoId { get; set; }
        public virtual Cassa Cassa { get; set; }
        public long? CassaId { get; set; }
        public virtual Postazione Postazione { get; set; }
        public long? PostazioneId { get; set; }
        public virtual Utente Utente { get; set; }
        public long? UtenteId { get; set; }
    }
}
