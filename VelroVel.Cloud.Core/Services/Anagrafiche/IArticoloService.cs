/*
 * Declares the Articolo contract. It adds a food-cost calculation for one article over the given
 * listiniVenditaIds, returning FoodCostReturnObject items, and a default price insertion for one
 * article.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object.FoodCost;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
	public interface IArticoloService : IBaseAziendaService<Articolo>
	{
		Task<List<FoodCostReturnObject>> CalcolaFoodCostDaArticoloAsync(long articoloId, List<long> listiniVenditaIds);

		Task InserimentoPrezziDefaultAsync(long articoloId);
	}
}
