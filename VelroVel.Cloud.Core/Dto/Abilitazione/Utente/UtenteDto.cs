/*
 * Read shape of a user. It holds the writable ids and flags of UtenteDtoSave plus display strings
 * for the linked Soggetto, the AspNetUsers account and the default language, which the save shape
 * does not carry.
 */
namespace VelroVel.Cloud.Core.Dto.Abilitazione.Utente
{
    public class UtenteDto : Base.BaseAziendaEntityDto
    {
        public string SoggettoDescrizione { get; set; }
        public string SoggettoNome { get; set; }
        public string SoggettoCognome { get; set; }
        public string SoggettoRagioneSociale { get; set; }
        public bool SoggettoIsUtenteNotificaSchedulazione { get; set; }
        public long? SoggettoId { get; set; }
        /// <summary>
        /// Carries the whole nested Soggetto DTO beside the flattened Soggetto strings above, so a
        /// reader may get the same person's data in either form. Each can be filled or left unset
        /// independently of the other.
        /// </summary>
        public VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto.SoggettoDto SoggettoDto { get; set; }
        public string AspNetUsersUserName { get; set; }
        public string AspNetUsersIsSuperUser { get; set; }
        public string AspNetUsersId { get; set; }
        public long? LinguaDefaultId { get; set; }
        public string LinguaDefaultDescrizione { get; set; }
        public string LinguaDefaultTagIETF { get; set; }
        public bool IsAttivaLetturaContemporaneaTutteAziendeAssociate { get; set; }
        public long? AreaCompetenzaId { get; set; }
        public bool IsAttivaAccessiMultipli { get; set; }
    }
}
