/*
 * Returns Username and AspNetUsersId as strings, with optional SoggettoId, LinguaDefaultId,
 * AziendaIngressoId and GruppoAbilitativoId, each null when not assigned.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class UtenteTemporaneoObjectResponse
    {
        public string Username { get; set; }
        public string AspNetUsersId { get; set; }
        public long? SoggettoId { get; set; }
        public long? LinguaDefaultId { get; set; }
        public long? AziendaIngressoId { get; set; }
        public long? GruppoAbilitativoId { get; set; }
    }
}
