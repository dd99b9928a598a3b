/*
 * Declares the attachment service contract, combining company-scoped Allegato handling with
 * IBaseService. It adds duplication, default-report creation, and file transfer members that move
 * raw byte arrays.
 */
using VelroVel.Cloud.Core.Dto.Objects.FileServer;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
	public interface IAllegatoService : IBaseAziendaService<Allegato>, IBaseService
	{
		Task<Allegato> CreaAllegatoDefaultReportAsync(DefaultReportObject defaultReportObject);

		Task<Allegato> Duplica_e_RendiInvisibileAllegatoAsync(long idAllegato);

		Task<byte[]> DownloadFileFromServerAsync(string fileName);

		Task<byte[]> DownloadFilesFromServerAsync(FileNamesDto fileNamesDto);

		Task UploadFilesToFileServerAsync(byte[] zipFileBytes);

		/// <summary>
		/// Generic over any BaseEntity; the id of the attachment to duplicate is nullable.
		/// </summary>
		Task<Allegato> Duplica_e_CambiaRecordIdAllegatoAsync<T>(long? idAllegatoDaDuplicare, T entitaCopiata) where T : BaseEntity;
	}
}
