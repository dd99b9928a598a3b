/*
 * Save-side shape that declares no members of its own, so everything it carries comes from its
 * base class.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CuraTrasporto
{
    public class CuraTrasportoDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public CuraTrasportoDtoSave()
        {
        }
    }
}
