/*
 * Snapshot of one user: identity fields, nullable links to the subject, user and default company,
 * the language, and the user's operating companies and permission groups. The constructor creates
 * both collections empty and a blank UtenteInfoLingua, so Lingua is non-null but its fields start
 * null. AspNetUsersId is a string kept separately from the numeric UtenteId.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Abilitazione.UtenteInfo
{
    public class UtenteInfo
    {
        #region Public Properties

        public string UserName { get; set; }
        public string Email { get; set; }
        public int AccessFailedCount { get; set; }
        public bool IsLoginEnabled { get; set; }
        public bool IsSuperUser { get; set; }
        public string Nome { get; set; }
        public string Cognome { get; set; }
        public string Telefono { get; set; }
        public long? SoggettoId { get; set; }
        public long? UtenteId { get; set; }
        public UtenteInfoLingua Lingua { get; set; }
        public long? AziendaDefaultId { get; set; }
        public string VersioneApi { get; set; }
        public string AspNetUsersId { get; set; }
        #endregion

        #region Navigational Properties
        public virtual ICollection<UtenteInfoAzienda> AziendeOperative { get; set; }
        public virtual ICollection<UtenteInfoGruppoAbilitativo> GruppiAbilitativi { get; set; }
        #endregion

        #region Constructors
        public UtenteInfo() {
            AziendeOperative = new List<UtenteInfoAzienda>();
            GruppiAbilitativi = new List<UtenteInfoGruppoAbilitativo>();
            Lingua = new UtenteInfoLingua();
        }
        #endregion Constructors

    }
}
