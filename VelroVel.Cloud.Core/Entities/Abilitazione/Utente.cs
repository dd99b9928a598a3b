/*
 * Entity Utente with an AspNetUsers reference, optional Soggetto, LinguaDefault and AreaCompetenza
 * references (their Ids are nullable), and two boolean flags.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class Utente : BaseAziendaEntity
    {
        public virtual Soggetto Soggetto { get; set; }
        public long? SoggettoId { get; set; }
        public virtual AspNetUsers AspNetUsers { get; set; }
        /// <summary>
        /// This key is a string, unlike the long Ids used by the other references.
        /// </summary>
        public string AspNetUsersId { get; set; }
        public virtual Lingua LinguaDefault { get; set; }
        public long? LinguaDefaultId { get; set; }
        public virtual AreaCompetenza AreaCompetenza { get; set; }
        public long? AreaCompetenzaId { get; set; }
        public bool IsAttivaLetturaContemporaneaTutteAziendeAssociate { get; set; }
        public bool IsAttivaAccessiMultipli { get; set; }
    }
}
