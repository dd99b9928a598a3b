/*
 * Read model for a display object attached to a record through the EntitaId and RecordId pair. It
 * holds ordering, colours, visibility, device type, cover image, optional validity dates, extra
 * descriptions and font settings.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico
{
    public class OggettoGraficoDto : Base.BaseAziendaEntityDto
    {
        public string DispositivoTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// The same EntitaId and RecordId pairing used by TraduzioneDto; both are plain ids with no
        /// navigation property.
        /// </summary>
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        public int Ordine { get; set; }
        /// <summary>
        /// Colours are plain strings, so no format is enforced by the type.
        /// </summary>
        public string BackgroundColor { get; set; }
        public string TextColor { get; set; }
        public bool IsVisibileDispositivo { get; set; }
        public FwkEnumeratori.DispositivoType DispositivoType { get; set; }
        public string ImmagineCopertinaMiniatura { get; set; }
        public string ImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
        /// <summary>
        /// Both bounds are nullable, so either may be absent.
        /// </summary>
        public DateTime? DataInizioValidita { get; set; }
        public DateTime? DataFineValidita { get; set; }
        public string DescrizioneAggiuntiva1 { get; set; }
        public string DescrizioneAggiuntiva2 { get; set; }
        public string FontName { get; set; }
        public int? FontSize { get; set; }
        public bool IsFontBold { get; set; }
        public bool IsFontItalic { get; set; }
        public bool IsFontUnderline { get; set; }


        public OggettoGraficoDto()
        {
        }
    }
}
