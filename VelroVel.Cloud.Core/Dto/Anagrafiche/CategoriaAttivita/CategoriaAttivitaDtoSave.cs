/*
 * Save-side shape that declares no members of its own, so everything it carries comes from its
 * base class.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaAttivita
{
    public class CategoriaAttivitaDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public CategoriaAttivitaDtoSave()
        {
        }
    }
}
