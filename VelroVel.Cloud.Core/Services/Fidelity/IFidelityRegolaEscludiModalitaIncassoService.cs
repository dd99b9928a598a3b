/*
 * Extends IBaseAziendaService for FidelityRegolaEscludiModalitaIncasso with RemoveAndAddAsync,
 * which receives one input object carrying both the records to remove and those to add.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Fidelity;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Fidelity
{
    public interface IFidelityRegolaEscludiModalitaIncassoService : IBaseAziendaService<FidelityRegolaEscludiModalitaIncasso>
    {
        Task RemoveAndAddAsync(FidelityRegolaEscludiModalitaIncassoRemoveAndAddObject fidelityRegolaEscludiModalitaIncassoRemoveAndAddObject);
    }
}
