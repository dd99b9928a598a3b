/*
 * Write payload with no members of its own beyond BaseCodiceDescrizioneDtoSave.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.StagionePeriodo
{
    public class StagionePeriodoDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {

    }
}
