/*
 * Describes the operations run against the Sendinblue email service: creating and reading its
 * webhook, importing Soggetto contacts with their addresses into a list, creating and sending
 * campaigns, reading reports, list contacts and account data.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object.SendInBlue;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.EmailAutomazione
{
    public interface ISendInBlueService: IBaseService
    {
        Task CreaWebHookOnSendInBlueAsync(string backendCurrentUrl);

        Task<WebHooks> GetWebHookOnSendInBlueAsync();

        /// <summary>
        /// couponRegolaId is nullable, so an import call may pass no coupon rule; the addresses
        /// come as a separate list next to the soggetti.
        /// </summary>
        Task<ImportContactReturnObject> ImportContactsAsync(string codiceLista, List<Soggetto> soggetti, string backendCurrentUrl, List<SoggettoIndirizzo> soggettiIndirizzi, long? couponRegolaId);

        Task<long> CreateCampaignAsync(long sendInBlueListId, string codiceCampagna, string descrizioneCampagna, string oggettoEmail, string corpoEmail);

        Task SendCampaignAsync(long sendInBlueCampaignId);

        /// <summary>
        /// Takes a stored StoricoEmailAutomazione record together with the clicked URL from the
        /// webhook event.
        /// </summary>
        Task ManageWebHookClickedEventAsync(Entities.Anagrafiche.StoricoEmailAutomazione storicoEmailAutomazione, string url);

        Task<object> CampaignReportAsync(long sendInBlueCampaignId);

        Task<List<string>> GetContactsInListAsync(long sendInBlueListId);

        Task<object> GetAccountAsync();

        /// <summary>
        /// Returns one float total of remaining email credits rather than a per-item breakdown.
        /// </summary>
        Task<float> GetSommaCreditiResiduiEmailAsync();
    }
}
