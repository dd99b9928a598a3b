using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CaratteristicaMagazzino{
	/// <summary>
	/// Save shape that adds the attribute type to the code and description base.
	/// </summary>
	public class CaratteristicaMagazzinoDtoSave : BaseCodiceDescrizioneDtoSave
    {
          
        
        
        public TipoCaratteristicaMagazzinoType TipoCaratteristicaMagazzinoType { get; set; }


	}
}
