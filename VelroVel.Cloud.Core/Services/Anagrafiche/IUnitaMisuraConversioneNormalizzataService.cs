/*
 * Declares a UnitaMisuraConversioneNormalizzata service with one parameterless method returning a
 * plain Task, so callers see completion or failure but get no data.
 */
using System.Threading.Tasks;

using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IUnitaMisuraConversioneNormalizzataService : IBaseAziendaService<UnitaMisuraConversioneNormalizzata>
    {
        Task CaricaConversioniUmMagazzinoInUnitaMisuraConversioneNormalizzataAsync();
    }
}
