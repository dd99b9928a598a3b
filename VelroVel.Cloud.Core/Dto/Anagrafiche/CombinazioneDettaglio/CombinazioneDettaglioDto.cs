/*
 * Read-side row linking a combination to one product variant. It carries the variant's code,
 * description and ordering value and the combination's description.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CombinazioneDettaglio
{
    public class CombinazioneDettaglioDto : BaseAziendaEntityDto
    {
        public string CombinazioneDescrizione { get; set; }
        public string VarianteProdottoDescrizione { get; set; }
        public string VarianteProdottoCodice { get; set; }
        /// <summary>
        /// Not nullable, so every row carries an ordering value, 0 by default.
        /// </summary>
        public int VarianteProdottoOrdinamento { get; set; }
        public long CombinazioneId { get; set; }
        public long VarianteProdottoId { get; set; }
    }
}
