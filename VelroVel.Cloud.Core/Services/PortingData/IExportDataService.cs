/*
 * Exports data described by Web API ApiDescription entries, either to the file system or into an
 * ExportDataObject held in memory; distinct from ExportData.IExportDataService.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http.Description;
using VelroVel.Cloud.Core.Entities.Porting;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.PortingData
{
    public interface IExportDataService : IBaseService
    {
        Task ExecuteExportFileSystemAsync(IEnumerable<ApiDescription> apiDescriptions);

        Task<ExportDataObject> ExecuteExportInMemoryAsync(IEnumerable<ApiDescription> apiDescriptions);
    }
}
