/*
 * Write shape of a user, holding only ids and two flags. The nullable ids allow a user to be saved
 * without a linked Soggetto, language or AreaCompetenza.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.Utente
{
    public class UtenteDtoSave : BaseEntityDtoSave
    {
        public long? SoggettoId { get; set; }
        public string AspNetUsersId { get; set; }
        public long? LinguaDefaultId { get; set; }
        public long? AreaCompetenzaId { get; set; }
        public bool IsAttivaLetturaContemporaneaTutteAziendeAssociate { get; set; }
        public bool IsAttivaAccessiMultipli { get; set; }
    }
}
