/*
 * One porting log entry for a company: the called Method, TabellaDue, OperazioneDue and ChiaveDue,
 * result code, version, error message and log text, client name and identifier, event type, plus
 * optional AziendaIngressoId and GruppoAbilitativoId, a language tag and the username.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.CloudPorting
{
    public class VelroVelCloudPortingLogDto : Base.BaseAziendaEntityDto
    {
        public string Method { get; set; }
        public string Note { get; set; }
        public string TabellaDue { get; set; }
        public string OperazioneDue { get; set; }
        public string ChiaveDue { get; set; }
        public string ResultCode { get; set; }
        public string Version { get; set; }
        public string ErrorMessage { get; set; }
        public string Log { get; set; }
        public string ClientName { get; set; }
        public string ClientIdentifier { get; set; }
        public FwkEnumeratori.LoggingEventType LoggingEventType { get; set; }
        public long? AziendaIngressoId { get; set; }
        public string LinguaTagIETF { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public string Username { get; set; }
    }
}
