/*
 * Declares the ArticoloRistorazione contract with four queries of the same shape. Each takes a
 * QueryObject and returns a list of long ids, one query per Is flag named in the method.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
	public interface IArticoloRistorazioneService : IBaseAziendaService<ArticoloRistorazione>
	{
		Task<List<long>> GetArticoloRistorazioneIsMateriaPrimaAsync(QueryObject queryObject);

		Task<List<long>> GetArticoloRistorazioneIsVariazioneAsync(QueryObject queryObject);

		Task<List<long>> GetArticoloRistorazioneIsSemilavoratoAsync(QueryObject queryObject);

		Task<List<long>> GetArticoloRistorazioneIsProdottoFinitoAsync(QueryObject queryObject);
	}
}
