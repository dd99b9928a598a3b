/*
 * Campaign save input; every field comes from BaseCodiceDescrizioneDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityCampagna
{
    public class FidelityCampagnaDtoSave : BaseCodiceDescrizioneDtoSave
    {
    }
}
