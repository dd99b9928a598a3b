/*
 * Exposes a single-email send that uses the same request and response types as
 * IBaseEmailAutomazioneService, yet is its own IBaseService contract and does not inherit that
 * interface.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object.EmailAutomazione;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.EmailAutomazione
{
    public interface IEmailAutomazioneService: IBaseService
    {
        /// <summary>
        /// Invio singola email
        /// </summary>
        /// <param name="inviaEmailAutomazioneObject"></param>
        /// <returns></returns>
        Task<InviaEmailAutomazioneObjectRespose> InviaSingolaEmailAsync(InviaEmailAutomazioneObject inviaEmailAutomazioneObject);
    }
}
