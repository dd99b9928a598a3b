/*
 * Reports a scheduled job's status: a running flag, its key, a nullable Quartz TriggerState with
 * its text, a nullable start time, running-execution details and a free Valore string.
 */
using VelroVel.Cloud.Core.Object.Scheduler;
using Quartz;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.JobScheduler
{
    public class JobSchedulerStatusDto
    {
        public bool IsRunning { get; set; }
        public string JobKey { get; set; }
        public string JobStateDescription { get; set; }
        public TriggerState? JobState { get; set; }
        public DateTime? JobStartTime { get; set; }
        public JobListItemExecuting RunningJobInfo { get; set; }
        public string Valore { get; set; }
    }
}
