/*
 * Save-side counterpart of the group record. It declares the nature, order and active flag itself,
 * and declares no code or description fields.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppo
{
    public class CategoriaGruppoDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public FwkEnumeratori.NaturaCategoriaType NaturaCategoriaType { get; set; }
        public int Ordine { get; set; }
        public bool IsAttivo { get; set; }
        
        public CategoriaGruppoDtoSave()
        {
        }
    }
}
