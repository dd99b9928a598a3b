/*
 * Declares the company service contract. On top of the CRUD members inherited from
 * IBaseEntityService<Azienda>, it adds three async queries: two take an entry company id and one
 * takes no argument.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Abilitazione
{
	public interface IAziendaService : IBaseEntityService<Azienda>
	{
		Task<IEnumerable<ConoAzienda>> GetAziendeRisalitaAsync(long aziendaIngressoId);

		Task<List<ConoAziendaPadre>> GetAziendePadreAsync(long aziendaIngressoId);

		Task<List<AziendaObject>> GetAziendaCorrenteConFiglieAsync();
	}
}
