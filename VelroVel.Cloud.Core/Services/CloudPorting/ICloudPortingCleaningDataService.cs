/*
 * Declares a lookup of duplicate rows for a table named by string, plus a synchronous call that
 * clears cached duplicate rows for one table.
 */
namespace VelroVel.Cloud.Core.Services.CloudPorting
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.CloudPorting;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface ICloudPortingCleaningDataService : IBaseService
    {
        Task<IEnumerable<RigheDuplicatePorting>> GetRecordTabellaDuplicatiAsync(string nomeTabella);
        void PulisciCacheRigheDuplicate(string tabella);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
