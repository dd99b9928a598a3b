/*
 * Read-side image attached to a record of an entity through the EntitaId and RecordId pair. It
 * carries a stored path, the original file name, alt text, an image type with its description, and
 * a thumbnail string.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine
{
    public class ImmagineDto : BaseAziendaEntityDto
    {
        public string ImmagineTypeDescrizione { get; set; }
        public string ProdottoDescrizioneComposita { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        public string PercorsoImmagine { get; set; }
        public string NomeOriginaleImmagine { get; set; }
        public string TestoAlternativo { get; set; }
        public ImmagineType ImmagineType { get; set; }
        public string MiniaturaImmagineBase64 { get; set; }
        public string PathImmagineRaccordo { get; set; }
    }
}
