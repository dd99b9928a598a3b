/*
 * Declares the contract for reading and updating WebApiConnectedClient records on top of
 * IBaseService. Most members follow one pattern: a per-client update takes a token string and one
 * new value, often a nullable bool, int, float or string. Many of these are paired with a batch
 * variant that takes a list of DTOs keyed by token username. Two synchronous members insert and
 * remove a record. The remaining members are async queries by identifier, token username,
 * Expression predicate or TimeSpan.
 */
using VelroVel.Cloud.Core.Dto.Licenze;
using VelroVel.Cloud.Core.Dto.Objects;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services
{
	public interface IWebApiConnectedClientBaseService : IBaseService
	{
		/// <summary>
		/// Synchronous, unlike the async members below, and returns nothing.
		/// </summary>
		void Insert(WebApiConnectedClient webApiConnectedClient);

		void Remove(WebApiConnectedClient webApiConnectedClient);

		/// <summary>
		/// Takes a System.TimeSpan and returns a list of WebApiConnectedClientPortingStatusDto.
		/// </summary>
		Task<List<WebApiConnectedClientPortingStatusDto>> GetWebApiConnectedClientPortingStatusAsync(System.TimeSpan timespan);

		/// <summary>
		/// Single-record lookup by client identifier string; the token username lookup further down
		/// has the same shape.
		/// </summary>
		Task<WebApiConnectedClient> GetByClientIdentifierAsync(string clientIdentifier);

		Task UpdateUpdClientTimeAsync(string token);

		Task UpdateUpdVelroVelCloudPortingTimeAsync(string token);

		/// <summary>
		/// Takes the same kind of TimeSpan argument as the porting status query, but returns whole
		/// client entities as a sequence.
		/// </summary>
		Task<IEnumerable<WebApiConnectedClient>> GetVelroVelCloudPortingUnavailableAsync(System.TimeSpan timespan);

		Task ResetVelroVelCloudPortingUploadLastErrorAsync(string token);

		Task ResetVelroVelCloudPortingUploadDocumentiLastErrorAsync(string token);

		/// <summary>
		/// The last processed version is optional and defaults to null, so callers may omit it.
		/// </summary>
		Task ResetVelroVelCloudPortingDownloadLastErrorAsync(string token, long? changeTrackingDownloadLastProcessedVersion = null);

		Task UpdateVelroVelCloudPortingUploadLastErrorAsync(string token, string errorMessage);

		Task UpdateVelroVelCloudPortingUploadDocumentiLastErrorAsync(string token, string errorMessage);

		/// <summary>
		/// Takes the same optional version argument as the reset member above; the error text is
		/// passed as a plain string.
		/// </summary>
		Task UpdateVelroVelCloudPortingDownloadLastErrorAsync(string token, string errorMessage, long? changeTrackingDownloadLastProcessedVersion = null);

		Task UpdateVelroVelCloudPortingConfigAsync(string token, string config);

		Task<IEnumerable<WebApiConnectedClient>> GetAllVelroVelCloudPortingWebApiConnectedClientAsync();

		/// <summary>
		/// General query: callers pass a lambda as an Expression predicate over
		/// WebApiConnectedClient.
		/// </summary>
		Task<IEnumerable<WebApiConnectedClient>> GetAsync(Expression<System.Func<WebApiConnectedClient, bool>> where);

		Task CleanExipiredTokenAsync();

		Task UpdateIdleModeActiveTimeAsync(string token);

		Task ResetUpdateIdleModeActiveTimeAsync(string token);

		/// <summary>
		/// Two overloads share this name. This one takes one token username and one flag and
		/// returns a sequence of clients; the next takes a list of IdleModeDto and returns nothing.
		/// </summary>
		Task<IEnumerable<WebApiConnectedClient>> VelroVelCloudPortingSetIdleModeByTokenUsernameAsync(string tokenUsername, bool isIdleMode);

		Task VelroVelCloudPortingSetIdleModeByTokenUsernameAsync(List<IdleModeDto> idleModeDtos);

		/// <summary>
		/// Takes only the flag value, with no token or username argument, and returns a sequence of
		/// clients.
		/// </summary>
		Task<IEnumerable<WebApiConnectedClient>> VelroVelCloudPortingSetIdleModeAsync(bool isIdleMode);

		Task<IEnumerable<WebApiConnectedClient>> VelroVelCloudPortingSetCleanDuplicatedRecordByTokenUsernameAsync(string tokenUsername, bool isCleanDuplicatedRecord);

		Task<WebApiConnectedClient> GetByTokenUsernameAsync(string tokenUsername);

		Task UpdateVelroVelCloudPortingScriptsOnDemandAsync(string token, string scriptsOnDemand);

		/// <summary>
		/// Takes a nullable int, so null is an accepted value distinct from any interval.
		/// </summary>
		Task UpdateVelroVelCloudPortingWindowsSchedulerIntervalMinutesAsync(string token, int? windowsSchedulerIntervalMinutes);

		Task UpdateVelroVelCloudPortingSmtpToAsync(string token, string velroVelCloudPortingSmtpTo);

		/// <summary>
		/// These nullable bool setters each take a token and a bool?, so callers can pass true,
		/// false or null.
		/// </summary>
		Task UpdateVelroVelCloudPortingAbilitaAggiornamentoDatabaseLogAsync(string token, bool? velroVelCloudPortingAbilitaAggiornamentoDatabaseLog);

		Task UpdateVelroVelCloudPortingAbilitaLogRemotoLivelloWarningAsync(string token, bool? velroVelCloudPortingAbilitaLogRemotoLivelloWarning);

		Task UpdateVelroVelCloudPortingAbilitaLogRemotoLivelloErrorAsync(string token, bool? velroVelCloudPortingAbilitaLogRemotoLivelloError);

		Task UpdateRunTestInvioEmailAsync(string token, bool? runTestInvioEmail);

		Task UpdateRunScriptSuSynctoolAsync(string token, bool? runScriptSuSynctool);

		Task UpdateVelroVelCloudPortingAbilitaLancioScriptSuSynctoolAsync(string token, bool? velroVelCloudPortingAbilitaLancioScriptSuSynctool);

		Task UpdateRunScriptSuDatabaseDueAsync(string token, bool? runScriptSuDatabaseDue);

		Task UpdateRunBootstrapAsync(string token, bool? runBootstrap);

		Task UpdateVelroVelCloudPortingIsAbilitaDownloadAsync(string token, bool? velroVelCloudPortingIsAbilitaDownload);

		Task UpdateSetVelroVelCloudPortingIsAbilitaUploadAsync(string token, bool? velroVelCloudPortingIsAbilitaUpload);

		Task UpdateSetVelroVelCloudPortingIsAbilitaRefreshDatiRistorazioneAsync(string token, bool? velroVelCloudPortingIsAbilitaRefreshDatiRistorazione);

		Task UpdateSetVelroVelCloudPortingIsAbilitaRefreshDatiUlterioriDatiAsync(string token, bool? velroVelCloudPortingIsAbilitaRefreshDatiUlterioriDati);

		/// <summary>
		/// Batch form taking a list of AbilitaDto in one call, alongside the per-token setters
		/// above.
		/// </summary>
		Task VelroVelCloudPortingSetIsAbilitaDownloadByTokenUsernameAsync(List<AbilitaDto> abilitaDtos);

		Task VelroVelCloudPortingSetIsAbilitaRefreshDatiRistorazioneByTokenUsernameAsync(List<AbilitaDto> abilitaDtos);

		Task VelroVelCloudPortingSetIsAbilitaRefreshDatiUlterioriDatiByTokenUsernameAsync(List<AbilitaDto> abilitaDtos);

		Task UpdateSetVelroVelCloudPortingIsAbilitaRefreshPrezziVenditaAsync(string token, bool? velroVelCloudPortingIsAbilitaRefreshPrezziVendita);

		Task VelroVelCloudPortingSetIsAbilitaRefreshPrezziVenditaByTokenUsernameAsync(List<AbilitaDto> abilitaDtos);

		Task UpdateClonaRipristinaOpzioniDueJsonAsync(string token, string clonaRipristinaOpzioniDueJson);

		Task UpdateVelroVelCloudPortingIsAbilitaBackgroundPortingDocumentiAsync(string token, bool? velroVelCloudPortingIsAbilitaBackgroundPortingDocumenti);

		Task UpdateVelroVelCloudPortingBatchRowBackgroudPortingDocumentiAsync(string token, int? velroVelCloudPortingBatchRowBackgroudPortingDocumenti);

		/// <summary>
		/// Takes a nullable float, the only float-valued setting in this contract.
		/// </summary>
		Task UpdateVelroVelCloudPortingSogliaServerCpuUsageBackgroudPortingDocumentiAsync(string token, float? velroVelCloudPortingSogliaServerCpuUsageBackgroudPortingDocumenti);

		Task UpdateVelroVelCloudPortingIsStatusBackgroundPortingDocumentiRequestedAsync(string token, bool? isStatusBackgroundPortingDocumentiRequested);

		Task UpdateVelroVelCloudPortingStatusBackgroundPortingDocumentiAsync(string token, string statusBackgroundPortingDocumenti);

		Task UpdateVelroVelCloudPortingIsAbilitaBackgroundPortingDocumentiByTokenUsernameAsync(List<AbilitaBackgroundPortingDocumentiDto> abilitaBackgroundPortingDocumentiDtos);

		Task UpdateVelroVelCloudPortingIsStatusBackgroundPortingDocumentiRequestedByTokenUsernameAsync(List<StatusBackgroundPortingDocumentiRequestedDto> statusBackgroundPortingDocumentiRequestedDtos);

		Task UpdateVelroVelCloudPortingBatchRowBackgroudPortingDocumentiByTokenUsernameAsync(List<BatchRowBackgroudPortingDocumentiDto> batchRowBackgroudPortingDocumentiDtos);

		Task UpdateSetVelroVelCloudPortingWebApiAddressAsync(string token, string velroVelCloudPortingWebApiAddress);

		Task UpdateSetVelroVelCloudPortingIsAbilitaRefreshCausaliAsync(string token, bool? velroVelCloudPortingIsAbilitaRefreshCausali);

		Task VelroVelCloudPortingSetIsAbilitaRefreshCausaliByTokenUsernameAsync(List<AbilitaDto> abilitaDtos);

		Task UpdateVelroVelCloudPortingRunBootstrapByTokenUsernameAsync(List<AbilitaRunBootstrapDto> abilitaRunBootstrapDtos);

		Task UpdateVelroVelCloudPortingRunScriptSuDatabaseDueByTokenUsernameAsync(List<AbilitaRunScriptSuDatabaseDueDto> abilitaRunScriptSuDatabaseDueDtos);

		/// <summary>
		/// Shares its name with the overload further down that takes a list of DTOs instead of a
		/// token and a flag.
		/// </summary>
		Task UpdateVelroVelCloudPortingIsAbilitaCheckChiaveRaccordoMovimentiMagazzinoAsync(string token, bool? isAbilitaCheckChiaveRaccordoMovimentiMagazzino);

		Task UpdateConteggiDueJsonAsync(string token, string conteggiDueJson);

		Task UpdateChangeTrackingUploadStatusAsync(string token, string changeTrackingUploadStatus);

		/// <summary>
		/// Unlike the other per-token setters, this one takes a second value, a nullable DateTime,
		/// next to the flag. The overload below takes a list of RunConteggiDueJsonDto instead.
		/// </summary>
		Task UpdateRunConteggiDueJsonAsync(string token, bool? runConteggiDueJson, System.DateTime? dataEsercizio);

		Task UpdateRunConteggiDueJsonAsync(List<RunConteggiDueJsonDto> abilitaDtos);

		Task UpdateVelroVelCloudPortingIsAbilitaCheckChiaveRaccordoMovimentiMagazzinoAsync(List<AbilitaCheckChiaveRaccordoMovimentiMagazzinoDto> abilitaCheckChiaveRaccordoMovimentiMagazzinoDtos);

		Task UpdateVelroVelCloudPortingIsAbilitaDownloadSuNodoIndipendenteAsync(string token, bool? velroVelCloudPortingIsAbilitaDownloadSuNodoIndipendente);

		Task VelroVelCloudPortingSetIsAbilitaDownloadSuNodoIndipendenteByTokenUsernameAsync(List<AbilitaDto> abilitaDtos);
	}
}
