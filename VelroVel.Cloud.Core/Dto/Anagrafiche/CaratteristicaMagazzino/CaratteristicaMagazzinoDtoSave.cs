/*
 * Adds only TipoCaratteristicaMagazzinoType to the Codice/Descrizione base, so the enum's display
 * text is not part of a save.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CaratteristicaMagazzino{
	public class CaratteristicaMagazzinoDtoSave : BaseCodiceDescrizioneDtoSave
    {
          
        
        
        public TipoCaratteristicaMagazzinoType TipoCaratteristicaMagazzinoType { get; set; }


	}
}
