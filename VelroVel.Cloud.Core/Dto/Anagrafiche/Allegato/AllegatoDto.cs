/*
 * Read shape of an attachment bound to any record through the EntitaId and RecordId pair. It
 * carries the attachment's type, stored path, original file name, note, link and a flag for
 * file-server storage.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Allegato
{
    public class AllegatoDto : BaseAziendaEntityDto
    {
        public string AllegatoTypeDescrizione { get; set; }

        public string Codice { get; set; }
        public FwkEnumeratori.AllegatoType AllegatoType { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        public string PercorsoAllegato { get; set; }
        public string NomeOriginaleAllegato { get; set; }
        public string Note { get; set; }
        public string Link { get; set; }
        public string NomeAllegato { get; set; }
        public bool IsFileSavedOnFileServer { get; set; }
    }
}
