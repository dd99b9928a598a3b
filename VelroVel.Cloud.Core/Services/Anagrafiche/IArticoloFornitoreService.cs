/*
 * Declares the ArticoloFornitore contract. It adds two async queries: one takes a list of article
 * ids, the other takes a QueryObject and yields a list of long ids.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
	public interface IArticoloFornitoreService : IBaseAziendaService<ArticoloFornitore>
	{
		Task<List<ArticoloFornitore>> GetArticoloFornitorePredefinitiAsync(List<long> articoliIds);

		Task<List<long>> GetArticoloFornitoreSoggettoDescrizioneAsync(QueryObject queryObject);
	}
}
