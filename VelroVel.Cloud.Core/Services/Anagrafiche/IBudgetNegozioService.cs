/*
 * Declares the BudgetNegozio contract, adding one import member that takes an
 * ImportBudgetNegozioInputObject and returns a string.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
	public interface IBudgetNegozioService : IBaseAziendaService<BudgetNegozio>
	{
		Task<string> ImportBudgetNegoziAsync(ImportBudgetNegozioInputObject importBudgetNegozioInputObject);
	}
}
