/*
 * Save payload whose Codice starts as a new 36-character GUID string, which meets Required and the
 * 255 limit unless a caller overwrites it with empty or longer text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Base.DtoIudSave
{
    public class BaseCodiceDescrizioneEmptyAllowedDtoIudSave : BaseEntityDtoIudSave
    {
        [StringLength(255, ErrorMessageResourceType = typeof(FwkUserMessage), ErrorMessageResourceName = "ValidazioneStringaDTO")]
        [Required(AllowEmptyStrings = false)]
        public string Codice { get; set; } = Guid.NewGuid().ToString();
        public string Descrizione { get; set; }
    }
}
