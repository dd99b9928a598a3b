/*
 * Declares the contract for sending one automated email: an InviaEmailAutomazioneObject goes in
 * and an InviaEmailAutomazioneObjectRespose comes back asynchronously, on top of IBaseService.
 */
using VelroVel.Cloud.Core.Object.EmailAutomazione;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.EmailAutomazione
{
    public interface IBaseEmailAutomazioneService : IBaseService
    {
        /// <summary>
        /// Invio email automatica
        /// </summary>
        /// <param name="inviaEmailAutomazioneObject"></param>
        /// <returns></returns>
        Task<InviaEmailAutomazioneObjectRespose> InviaAsync(InviaEmailAutomazioneObject inviaEmailAutomazioneObject);
    }
}
