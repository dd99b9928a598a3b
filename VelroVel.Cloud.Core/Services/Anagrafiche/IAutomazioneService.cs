/*
 * Declares the Automazione contract. One member takes a whole entity and returns a list of
 * HangfireJobObject; the other takes an automazione id and returns a list of response objects.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
	public interface IAutomazioneService : IBaseAziendaService<Automazione>
	{
		Task<List<HangfireJobObject>> PianificaAttivitaAsync(Automazione entity);

		Task<List<InvioPrevistoByNotificaAutomazioneTypeObjectResponse>> InviiPrevistiByNotificaAutomazioneType(long automazioneId);
	}
}
