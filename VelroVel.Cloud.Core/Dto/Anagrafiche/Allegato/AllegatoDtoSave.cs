/*
 * Write shape of an attachment whose content travels as a Base64 string. Base64 takes 4 characters
 * for each 3 bytes, so a 3,000-byte file arrives as 4,000 characters.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Allegato
{
    public class AllegatoDtoSave : BaseCodiceDtoSave
    {
        public string Base64AttachmentUpload { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }

        /// <summary>
        /// Validation through DataAnnotations rejects a null, empty or whitespace-only name.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string NomeOriginaleAllegato { get; set; }
        public string Note { get; set; }
        public string Link { get; set; }
        public string NomeAllegato { get; set; }
        public bool IsFileSavedOnFileServer { get; set; }
        public AllegatoType AllegatoType { get; set; }
    }
}
