/*
 * Declares the bootstrap service contract as a flat set of independent members on top of
 * IBaseService. Most are async queries and commands about user info, company trees, facade servers
 * and sessions. Two synchronous accessors return ConcurrentDictionary instances, and each has a
 * matching Empty method.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap;
using VelroVel.Cloud.Core.Entities.Abilitazione.UtenteInfo;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Entities.Login;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Abilitazione
{
	public interface IBootstrapService : IBaseService
	{
		Task<UtenteInfo> GetUtenteInfoAsync();

		Task<BootstrapResponse> BootstrapAsync(Entities.Abilitazione.Bootstrap.Bootstrap bootstrap);

		Task BootstrapLanguageAsync(string linguaTagIETF);

		Task<List<Azienda>> GetAziendeSubtreeFlatAsync();

		Task<List<UtenteInfoAzienda>> GetAziendeSubtreeAsync();

		/// <summary>
		/// Same name as the parameterless overload above; it differs only by taking the subtree
		/// root id explicitly as a long.
		/// </summary>
		Task<List<UtenteInfoAzienda>> GetAziendeSubtreeAsync(long subtreeRootId);

		Task<List<UtenteInfoAzienda>> GetAziendeUpAndDownTreeAsync(long aziendaId);

		Task<bool> InizializzaRistorazioneAsync();

		/// <summary>
		/// The second sequence is optional and defaults to null, so callers may pass only the
		/// operative companies.
		/// </summary>
		Task<List<UtenteInfoAzienda>> GetAziendeTreeAsync(IEnumerable<Azienda> aziendeOperative, IEnumerable<AziendaLegame> aziendeLegamiAggiuntivi = null);

		/// <summary>
		/// Synchronous, unlike most members here; resultString is optional and defaults to null.
		/// </summary>
		string GetPathFromUtenteInfoAziendaNoRoot(UtenteInfoAzienda utenteInfoAzienda, string resultString = null);

		Task AggiornaLivelloAziendeAsync();

		Task<List<Server>> GetFacadeUrlsAsync(String aspNetUsersUserName);

		Task RegisterUserOnFacadeServerAsync(String aspNetUsersUserName, String urlServerFacade, String urlCurrentServerNotifiche, String urlZefiroExtensions);

		/// <summary>
		/// Both date bounds are nullable, and commandTimeout is 480 when the caller omits it.
		/// </summary>
		Task CalcoloFattoWidgetAsync(DateTime? dataDa, DateTime? dataA, int commandTimeout = 480);

		/// <summary>
		/// Returns two booleans packed in a Tuple, which callers read as Item1 and Item2.
		/// </summary>
		Task<Tuple<bool, bool>> IsBootstrapSessionValid(String aspNetUsersId);

		/// <summary>
		/// Returns a string-keyed ConcurrentDictionary; EmptyChangeTrackingStatusDictionary is its
		/// paired clearing member.
		/// </summary>
		ConcurrentDictionary<string, object> GetChangeTrackingStatusDictionary();

		void EmptyChangeTrackingStatusDictionary();

		Task CambioAziendaAsync(long? aziendaIngressoId);

		Task<List<AziendaPrincipaleNumeroUtentiTipoRistorazioneRetailObject>> Estrazione_AziendaPrincipale_NumeroUtenti_TipoRistorazioneRetail_Async();

		Task<bool> IsBootstrapNeededAsync();

		Task<List<Azienda>> GetAziendeLetturaNoFiltroAziendaAsync();

		ConcurrentDictionary<string, WebApiConnectedClient> GetWebApiConnectedClientDictionary();

		void EmptyWebApiConnectedClientDictionary();
	}
}
