using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object.Sms;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Sms
{
    /// <summary>
    /// Common contract for SMS providers: send a message and read the remaining credit.
    /// </summary>
    public interface IBaseSmsService: IBaseService
    {
        /// <summary>
        /// Invio notifica sms
        /// </summary>
        /// <param name="inviaSmsObject"></param>
        /// <returns></returns>
        Task<InviaSmsObjectRespose> InviaSmsAsync(InviaSmsObject inviaSmsObject);

        /// <summary>
        /// Recupero il credito residuo
        /// </summary>
        /// <returns></returns>
        Task<CreditoResiduoSmsObjectResponse> CreditoResiduoAsync();
    }
}
