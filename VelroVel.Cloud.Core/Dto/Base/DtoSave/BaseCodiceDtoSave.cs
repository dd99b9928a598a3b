using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Base.DtoSave
{
    /// <summary>
    /// Code base for save payloads.
    /// </summary>
    public class BaseCodiceDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// Codice must be non-empty and at most 255 characters; when the client leaves it out, a
        /// new GUID is used.
        /// </summary>
        [StringLength(255, ErrorMessageResourceType = typeof(FwkUserMessage), ErrorMessageResourceName = "ValidazioneStringaDTO")]
        [Required(AllowEmptyStrings = false)]
        public string Codice { get; set; } = Guid.NewGuid().ToString();
    }
}
