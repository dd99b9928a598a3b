/*
 * Write payload with no members of its own beyond BaseCodiceDescrizioneDtoSave.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.StagioneAnno
{
    public class StagioneAnnoDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {

    }
}
