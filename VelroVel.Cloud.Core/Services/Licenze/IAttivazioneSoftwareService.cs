/*
 * Extends the AttivazioneSoftware entity service with a read of licensed modules for an azienda id
 * and a batch AggiornaDataScadenzaAsync over a list, whose bool result reports the outcome.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Licenze
{
    public interface IAttivazioneSoftwareService : IBaseEntityService<AttivazioneSoftware>
    {
        Task<List<ModuloLicenziatoObject>> GetModuliLicenziati(long aziendaId);

        Task<bool> AggiornaDataScadenzaAsync(List<AggiornaDataScadenzaLicenzaObject> aggiornaDataScadenzaLicenzaObjects);
    }
}
