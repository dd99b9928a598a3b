/*
 * Declares the change tracking service: setup, table size and current version queries, paged
 * listing of tables changed since a given version, and two configuration streams per azienda id.
 */
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
namespace VelroVel.Cloud.Core.Services.ChangeTracking
{
    using VelroVel.Cloud.Core.Dto.ChangeTracking;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;

    public interface IChangeTrackingService : IBaseService
    {
        /// <summary>
        /// Synchronous, unlike every other member of this interface.
        /// </summary>
        void InizializzaChangeTracking();
        Task<IEnumerable<ChangeTrackingTableSizeObject>> GetChangeTrackingTableSizeAsync();
        /// <summary>
        /// Results are paged. pageNumber defaults to 1, rowsPerPages to 1000, and
        /// isAbilitaOrdinamentoPerOrdine to false.
        /// </summary>
        Task<IEnumerable<ChangeTrackingChangedTableObject>> GetChangededTableAsync(long changeTrackingVersion, int pageNumber = 1, int rowsPerPages = 1000, bool isAbilitaOrdinamentoPerOrdine = false);
        Task<long> GetChangeTrackingCurrentVersionAsync();
        Task<MemoryStream> GeneraConfigurazioneChangeTrackingAsync(long aziendaId);
        Task<MemoryStream> GeneraConfigurazioneChangeTrackingPortingAsync(long aziendaId);
    }
}
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
