using Hangfire.Common;
using Hangfire.Server;
using System;

namespace VelroVel.Cloud.Core.Services.HangFire
{
    /// <summary>
    /// Hangfire filter: a job whose method is already running elsewhere is skipped. The run takes
    /// a distributed lock named after the method, waiting at most timeoutInSeconds; when the lock
    /// is held by another run the job is canceled.
    /// </summary>
    public class SkipConcurrentExecutionAttribute : JobFilterAttribute, IServerFilter
    {
        private const string LockKey = "SkipConcurrentExecutionLock";
        private readonly TimeSpan _timeout;

        public SkipConcurrentExecutionAttribute(int timeoutInSeconds)
        {
            _timeout = TimeSpan.FromSeconds(timeoutInSeconds);
        }

        public void OnPerforming(PerformingContext filterContext)
        {
            var job = filterContext.BackgroundJob.Job;
            try
            {
                filterContext.Items[LockKey] = filterContext.Connection.AcquireDistributedLock($"{job.Type.FullName}.{job.Method.Name}", _timeout);
            }
            catch (System.Exception)
            {
                filterContext.Canceled = true;
            }
        }

        public void OnPerformed(PerformedContext filterContext)
        {
            if (filterContext.Items.TryGetValue(LockKey, out var distributedLock))
            {
                ((IDisposable)distributedLock).Dispose();
            }
        }
    }
}
