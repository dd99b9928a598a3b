/*
 * Declares the UtenteAzienda service contract, adding to the inherited company-scoped members one
 * batch method that takes a whole sequence of entities in a single call.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Abilitazione
{
	public interface IUtenteAziendaService : IBaseAziendaService<UtenteAzienda>
	{
		Task InsertOrUpdateOrDeleteAsync(IEnumerable<UtenteAzienda> entities);
	}
}
