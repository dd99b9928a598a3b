/*
 * Save shape for a porting log entry carrying the same sixteen fields as
 * VelroVelCloudPortingLogDto: thirteen strings, one event type and two nullable ids.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.CloudPorting
{
    /// <summary>
    /// Save payload of the porting log, written field for field from the same data as
    /// VelroVelCloudPortingLogDto.
    /// </summary>
    public class VelroVelCloudPortingLogDtoSave : Base.DtoSave.BaseEntityDtoSave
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
        /// <summary>
        /// Holds text in IETF language tag form, such as it-IT; no format check is applied here.
        /// </summary>
        public string LinguaTagIETF { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public string Username { get; set; }
    }
}
