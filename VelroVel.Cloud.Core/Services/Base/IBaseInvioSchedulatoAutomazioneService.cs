/*
 * Declares a service that sends automations on a schedule and a SimulaAsync method that returns
 * the expected sends for an automation id.
 */
namespace VelroVel.Cloud.Core.Services.Base
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Object;
    using VelroVel.Cloud.Core.Services.HangFire;
    using Hangfire.Server;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IBaseInvioSchedulatoAutomazioneService : IBaseService
    {
        /// <summary>
        /// Carries SkipConcurrentExecution with argument 0. The optional PerformContext is
        /// Hangfire's per-job context, which Hangfire supplies when it runs the job and which
        /// defaults to null otherwise.
        /// </summary>
        [SkipConcurrentExecution(0)]
        Task InviaAsync(string automazioneCodice, string aspNetUserId, long aziendaIngressoId, long gruppoAbilitativoId, string linguaTagIetf, List<string> notificaUsernames, object optionalObject = null, PerformContext context = null);
        Task<List<InvioPrevistoByNotificaAutomazioneTypeObjectResponse>> SimulaAsync(long automazioneId);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
