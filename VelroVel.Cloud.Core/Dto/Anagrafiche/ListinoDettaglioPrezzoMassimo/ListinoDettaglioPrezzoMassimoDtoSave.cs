/*
 * Write shape for a maximum-price row: ListinoId, optional CategoriaCombinazioneId and the price,
 * with AziendaId declared here as a nullable field on BaseEntityDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglioPrezzoMassimo{
	public class ListinoDettaglioPrezzoMassimoDtoSave : BaseEntityDtoSave
    {
    
      public long? AziendaId { get; set; }

      public long ListinoId { get; set; }
      
      public long? CategoriaCombinazioneId { get; set; }
      
      public decimal PrezzoMassimoUnitarioSenzaScontoConImposta { get; set; }

    }
}
