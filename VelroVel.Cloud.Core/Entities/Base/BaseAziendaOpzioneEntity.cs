/*
 * Extends the coded, described company entity with optional links to an Utente, a Cassa and a
 * GruppoAbilitativo. Each link is a nullable key plus a navigation property, so a row may point to
 * any combination of them or to none.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class BaseAziendaOpzioneEntity : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// The four IsInsert flags are [NotMapped], so they are never stored and exist only on the
        /// in-memory instance. IsInsertAziendaCorrenteId has no matching key in this class; the
        /// company key is the inherited AziendaId.
        /// </summary>
        [NotMapped]
        public bool IsInsertUtenteId { get; set; }
        [NotMapped]
        public bool IsInsertCassaId { get; set; }
        [NotMapped]
        public bool IsInsertGruppoAbilitativoId { get; set; }
        [NotMapped]
        public bool IsInsertAziendaCorrenteId { get; set; }

        public virtual Utente Utente { get; set; }
        public long? UtenteId { get; set; }
        public virtual Cassa Cassa { get; set; }
        public long? CassaId { get; set; }
        public virtual GruppoAbilitativo GruppoAbilitativo { get; set; }
        public long? GruppoAbilitativoId { get; set; }
    }
}
