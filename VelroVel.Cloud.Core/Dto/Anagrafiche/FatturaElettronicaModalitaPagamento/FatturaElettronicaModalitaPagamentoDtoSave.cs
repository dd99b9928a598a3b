/*
 * Adds no members, so its save payload has exactly the shape of BaseCodiceDescrizioneDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.FatturaElettronicaModalitaPagamento{
	public class FatturaElettronicaModalitaPagamentoDtoSave : BaseCodiceDescrizioneDtoSave
    {
    

	}
}
