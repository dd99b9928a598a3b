/*
 * Save-side table-state shape that adds only the non-nullable Priorita, which defaults to 0, on
 * top of its base.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.StatoTavolo
{
    public class StatoTavoloDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public int Priorita { get; set; }
		
        public StatoTavoloDtoSave()
        {
        }
    }
}
