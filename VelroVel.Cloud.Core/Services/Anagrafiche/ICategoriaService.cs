/*
 * Declares the Categoria contract, adding one query that takes a QueryObject and returns a list of
 * long ids.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
	public interface ICategoriaService : IBaseAziendaService<Categoria>
	{
		Task<List<long>> GetCategoriaPathByDescrizioneAsync(QueryObject queryObject);
	}
}
