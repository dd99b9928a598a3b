/*
 * Gives insert/update/delete save payloads a required, non-empty Codice of at most 255 characters,
 * which starts as a new GUID string.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Base.DtoIudSave
{
    /// <summary>
    /// Code base for insert/update/delete save payloads.
    /// </summary>
    public class BaseCodiceDtoIudSave : BaseEntityDtoIudSave
    {
        /// <summary>
        /// The default GUID text is 36 characters long, well within the 255 limit, so an untouched
        /// Codice always passes both checks.
        /// </summary>
        [StringLength(255, ErrorMessageResourceType = typeof(FwkUserMessage), ErrorMessageResourceName = "ValidazioneStringaDTO")]
        [Required(AllowEmptyStrings = false)]
        public string Codice { get; set; } = Guid.NewGuid().ToString();
    }
}
