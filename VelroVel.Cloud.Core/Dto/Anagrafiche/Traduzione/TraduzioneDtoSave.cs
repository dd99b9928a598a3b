/*
 * Write payload for a translation: the EntitaId, LinguaId and RecordId triple plus two extra
 * strings, over the fields of BaseCodiceDescrizioneEmptyAllowedDtoSave.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Traduzione
{
    public class TraduzioneDtoSave : Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long EntitaId { get; set; }
        public long LinguaId { get; set; }
        public long RecordId { get; set; }

        public string TraduzioneAggiuntiva1 { get; set; }

        public string TraduzioneAggiuntiva2 { get; set; }


        public TraduzioneDtoSave()
        {
        }
    }
}
