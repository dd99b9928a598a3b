/*
 * Save-side shape that declares no members of its own, so everything it carries comes from its
 * base class.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.PortoSpedizione
{
    public class PortoSpedizioneDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public PortoSpedizioneDtoSave()
        {
        }
    }
}
