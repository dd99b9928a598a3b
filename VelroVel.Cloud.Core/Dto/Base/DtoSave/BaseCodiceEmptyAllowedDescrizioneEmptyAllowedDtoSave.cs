using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Base.DtoSave
{
    /// <summary>
    /// Code and description base for save payloads in which both may be left empty.
    /// </summary>
    public class BaseCodiceEmptyAllowedDescrizioneEmptyAllowedDtoSave : BaseEntityDtoSave
    {
        [StringLength(255, ErrorMessageResourceType = typeof(FwkUserMessage), ErrorMessageResourceName = "ValidazioneStringaDTO")]
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
