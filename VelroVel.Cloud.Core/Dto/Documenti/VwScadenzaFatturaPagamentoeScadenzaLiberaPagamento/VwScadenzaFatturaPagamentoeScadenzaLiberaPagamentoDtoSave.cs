using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.VwScadenzaFatturaPagamentoeScadenzaLiberaPagamento
{
    /// <summary>
    /// SAVE DI VwScadenzaFatturaPagamentoeScadenzaLiberaPagamento
    /// </summary>
    public class VwScadenzaFatturaPagamentoeScadenzaLiberaPagamentoDtoSave : BaseEntityDtoSave
    {
    }
}
