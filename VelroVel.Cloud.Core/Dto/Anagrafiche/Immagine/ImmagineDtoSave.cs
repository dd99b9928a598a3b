/*
 * Save shape of an image: the content arrives in Base64ImageUpload, and the target record in
 * EntitaId and RecordId.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine
{
    public class ImmagineDtoSave : BaseEntityDtoSave
    {
        public string Base64ImageUpload { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        /// <summary>
        /// DataAnnotations validation rejects a null, empty or whitespace-only original file name,
        /// but only where validation is run.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string NomeOriginaleImmagine { get; set; }
        public string TestoAlternativo { get; set; }
        public ImmagineType ImmagineType { get; set; }
        public string PathImmagineRaccordo { get; set; }
    }
}
