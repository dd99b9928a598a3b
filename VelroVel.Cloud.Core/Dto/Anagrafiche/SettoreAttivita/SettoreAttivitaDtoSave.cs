/*
 * Save-side sector shape that adds only the nullable CategoriaAttivitaId on top of its base. Null
 * means no category is linked.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.SettoreAttivita
{
    public class SettoreAttivitaDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public System.Nullable<long> CategoriaAttivitaId { get; set; }
        
        public SettoreAttivitaDtoSave()
        {
        }
    }
}
