/*
 * Exposes a service-level subset of the user cache: async string get and set by chiave, plus
 * refresh and read of the current user's cache as CacheKey and object pairs. Unlike the repository
 * version, this SetValoreAsync has no aspNetUsersId or username parameters.
 */
using VelroVel.Cloud.Core.Cache;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services
{
    public interface IUserCacheService : IBaseService
    {
        Task<string> GetValoreAsync(string chiave);
        Task SetValoreAsync(string chiave, string valore);

        Task RefreshCacheCurrentUserAsync();
        Task<List<KeyValuePair<CacheKey, object>>> GetCacheCurrentUserAsync();
        
        void SetNotificationStuff();
    }
}
