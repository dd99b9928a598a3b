using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http.Description;
using VelroVel.Cloud.Core.Entities.Porting;
using VelroVel.Cloud.Core.Services.Base;
using VelroVel.Cloud.Core.Dto.CloudPorting;

namespace VelroVel.Cloud.Core.Services.PortingData
{
    /// <summary>
    /// Imports porting data locally or pushes it to a remote server; both default to
    /// ImportDataType.Tutto.
    /// </summary>
    public interface IImportDataService : IBaseService
    {
        /// <summary>
        /// Esegue l'import dei dati locali
        /// </summary>
        /// <param name="exportDataObject"></param>
        /// <param name="importDataType"></param>
        /// <returns></returns>
        Task ExecuteImportAsync(ExportDataObject exportDataObject = null, FwkEnumeratori.ImportDataType importDataType = FwkEnumeratori.ImportDataType.Tutto);

        /// <summary>
        /// Esegue l'import sul server remoto dei dati locali (quindi, va eseguito sul server master)
        /// </summary>
        /// <param name="apiRootUrl"></param>
        /// <param name="apiDescriptions"></param>
        /// <param name="importDataType"></param>
        /// <returns></returns>
        Task ExecuteImportFromMasterToRemoteServerAsync(string apiRootUrl, IEnumerable<ApiDescription> apiDescriptions, FwkEnumeratori.ImportDataType importDataType =  FwkEnumeratori.ImportDataType.Tutto);

        /// <summary>
        /// Recupero le opzioni del server remoto
        /// </summary>
        /// <param name="apiRootUrl"></param>
        /// <returns></returns>
        Task<OpzioniPortingDto> GetPortingOpzioniRemoteServer(string apiRootUrl);   
    }
}
