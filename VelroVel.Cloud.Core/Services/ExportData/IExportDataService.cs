/*
 * Groups the Excel service, the CSV service and a Quartz scheduler as read-only properties that an
 * export implementation can draw on.
 */
using VelroVel.Cloud.Core.Services.Base;
using Quartz;
using VelroVel.Cloud.Core.Services.Csv;
using VelroVel.Cloud.Core.Services.Excel;

namespace VelroVel.Cloud.Core.Services.ExportData
{
    public interface IExportDataService : IBaseService
    {
        IExcelService ExcelService { get; }

        ICsvService CsvService { get; }

        IScheduler Scheduler { get; }
    }    
}
