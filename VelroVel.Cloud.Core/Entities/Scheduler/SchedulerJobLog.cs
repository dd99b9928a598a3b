/*
 * Log row for a scheduled job. It holds status and log-kind enums, the job key, optional start and
 * end times and error text. It can link to an Automazione by a nullable key and to a user by a
 * string key.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Login;
using System;

namespace VelroVel.Cloud.Core.Entities.Scheduler
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class SchedulerJobLog : BaseAziendaAnagraficaEntity
    {
        #region Enum

        public FwkEnumeratori.SchedulerJobStatusType SchedulerJobStatusType { get; set; }
        public FwkEnumeratori.SchedulerLogType SchedulerLogType { get; set; }

        #endregion Enum

        #region Attributes

        public string JobKey { get; set; }
        /// <summary>
        /// Start and end times are nullable, so a row can be written before the job ends.
        /// </summary>
        public DateTime? JobStartTime { get; set; }
        public DateTime? JobEndTime { get; set; }
        public string ErrorDescription { get; set; }

        #endregion Attributes

        #region Navigation

        public virtual AspNetUsers AspNetUsers { get; set; }
        public String AspNetUsersId { get; set; }
        public virtual Automazione Automazione { get; set; }
        public long? AutomazioneId { get; set; }
        /// <summary>
        /// HangfireJobId is a plain string with no navigation property.
        /// </summary>
        public string HangfireJobId { get; set; }

        #endregion Navigation
    }
}
