/*
 * Declares one entry point that runs an operation for a Hangfire recurring job id, with the same
 * user, azienda, group, language and notification arguments as the automation send.
 */
namespace VelroVel.Cloud.Core.Services.Base
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Services.HangFire;
    using Hangfire.Server;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IBaseSchedulerOperationService : IBaseService
    {
        /// <summary>
        /// Has the same SkipConcurrentExecution(0) attribute and the same optional PerformContext,
        /// defaulting to null, as InviaAsync.
        /// </summary>
        [SkipConcurrentExecution(0)]
        Task ExecuteOperationAsync(string recurringJobId, string aspNetUserId, long aziendaIngressoId, long gruppoAbilitativoId, string linguaTagIetf, List<string> notificaUsernames, object optionalObject = null, PerformContext context = null);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
