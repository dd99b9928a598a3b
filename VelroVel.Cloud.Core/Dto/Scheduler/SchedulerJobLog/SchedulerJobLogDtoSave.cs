/*
 * Defines the read and save shapes of a scheduler job log entry. Each entry holds a status and log
 * type, a JobKey, start and end times, error text, a user id, an optional AutomazioneId and a
 * Hangfire job id. The read DTO also adds the status description and the user name.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Scheduler.SchedulerJobLog
{
    public class SchedulerJobLogDto : BaseAziendaEntityDto
    {
        public string SchedulerJobStatusTypeDescrizione { get; set; }

        public string AspNetUsersIdUserName { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public FwkEnumeratori.SchedulerJobStatusType SchedulerJobStatusType { get; set; }

        public FwkEnumeratori.SchedulerLogType SchedulerLogType { get; set; }

        public string JobKey { get; set; }

        /// <summary>
        /// Both times are nullable, so an entry can exist with no end time; nothing here derives a
        /// duration from them.
        /// </summary>
        public DateTime? JobStartTime { get; set; }

        public DateTime? JobEndTime { get; set; }

        public string ErrorDescription { get; set; }

        public string AspNetUsersId { get; set; }

        public long? AutomazioneId { get; set; }

        /// <summary>
        /// Kept as a string, matching the string job ids that Hangfire returns.
        /// </summary>
        public string HangfireJobId { get; set; }
    }
    public class SchedulerJobLogDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public FwkEnumeratori.SchedulerJobStatusType SchedulerJobStatusType { get; set; }

        public FwkEnumeratori.SchedulerLogType SchedulerLogType { get; set; }

        public string JobKey { get; set; }

        public DateTime? JobStartTime { get; set; }

        public DateTime? JobEndTime { get; set; }

        public string ErrorDescription { get; set; }

        public string AspNetUsersId { get; set; }

        public long? AutomazioneId { get; set; }

        public string HangfireJobId { get; set; }
    }
}
