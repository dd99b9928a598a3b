/*
 * Adds to BaseCodiceDtoSave a Descrizione with no validation, so empty text passes.
 */
namespace VelroVel.Cloud.Core.Dto.Base.DtoSave
{
    public class BaseCodiceDescrizioneEmptyAllowedDtoSave : BaseCodiceDtoSave
    {
        public string Descrizione { get; set; }
    }
}
