/*
 * Sends an SMS and reads the remaining credit with the same types as IBaseSmsService, without
 * inheriting that interface.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object.Sms;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Sms
{
    public interface ISmsService : IBaseService
    {
        Task<InviaSmsObjectRespose> InviaAsync(InviaSmsObject inviaSmsObject);

        Task<CreditoResiduoSmsObjectResponse> CreditoResiduoAsync();
    }
}
