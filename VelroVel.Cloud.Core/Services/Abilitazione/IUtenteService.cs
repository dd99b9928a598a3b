/*
 * Declares the user service contract over Utente entities, extending IBaseAziendaService. Its
 * async members fall into groups: current-user lookups, company lists for reading and writing, and
 * create, check, activate and get members for special users tied to a company id. The using static
 * import brings ChangeTrackingType into scope.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Entities.Login;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Abilitazione
{
	public interface IUtenteService : IBaseAziendaService<Utente>
	{
		Task<Utente> GetUtenteAsync();

		/// <summary>
		/// Returns a nullable long, so the result may be null rather than an id.
		/// </summary>
		Task<long?> GetUtenteIdAsync();

		Task<List<UtenteGruppoAbilitativo>> GetUtentiGruppiAbilitativiAsync();

		Task<List<Azienda>> GetAziendeScritturaAsync();

		Task<List<Azienda>> GetAziendeLetturaAsync();

		Task<QueryResult<Azienda>> GetAziendeSubtreeLetturaAsync(QueryObject queryObject);

		Task<List<EntityTreeObject<Azienda>>> BuildFullAziendeSubtreeLetturaAsync();

		/// <summary>
		/// The create, check and get members for ChangeTracking, Porting and Schedulazione users
		/// each take only the company id. Every Crea member returns a string.
		/// </summary>
		Task<string> CreaUtenteChangeTrackingAsync(long aziendaId);

		Task<string> CreaUtentePortingAsync(long aziendaId);

		Task<bool> EsisteUtenteChangeTrackingAsync(long aziendaId);

		Task<bool> EsisteUtentePortingAsync(long aziendaId);

		Task<bool> RendiOperativoUtenteChangeTracking(string aspNetUsersId, long aziendaId, ChangeTrackingType changeTrackingType);

		Task<string> GetUtenteChangeTrackingAsync(long aziendaId);

		Task<string> GetUtentePortingAsync(long aziendaId);

		Task<string> CreaUtenteSchedulazioneAsync(long aziendaId);

		Task<long?> RendiOperativoUtenteSchedulazioneAsync(string aspNetUsersId, long aziendaId);

		Task<long?> RecuperaUtenteSchedulazioneAsync(long aziendaId);

		/// <summary>
		/// Takes six inputs, among them the old user id string and a new AspNetUsers object, and
		/// returns a UtenteTemporaneoObjectResponse.
		/// </summary>
		Task<UtenteTemporaneoObjectResponse> CreaUtenteTemporaneoAsync(long aziendaIngressoId, long gruppoAbilitativoId, string linguaTagIetf, string  usernameDaCopiare,
			string aspNetUsersIdOld, AspNetUsers aspNetUserNew);

		Task<List<UtenteObject>> GetUtentiAziendeAsync();

		Task<AziendeOperativeReturnObject> GetAziendeOperativeAsync(List<long> aziendeIdsInsert);

		Task<long?> RendiOperativoUtenteSchedulazioneConteggioPersoneAsync(string aspNetUsersId, long aziendaScritturaId, List<long> aziendeOperative);

		Task<string> CreaUtenteSchedulazioneConteggioPersoneAsync(long aziendaId);
	}
}
