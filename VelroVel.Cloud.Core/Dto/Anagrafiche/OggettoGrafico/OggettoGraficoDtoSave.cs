/*
 * Write payload for a display object. It repeats the read model's settings minus the image and
 * code fields. It also adds a nullable AziendaId, a validated Descrizione, and a nullable
 * DispositivoType with a preset default.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico
{
    public class OggettoGraficoDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public long? AziendaId { get; set; }
        /// <summary>
        /// AllowEmptyStrings = false makes validation fail on null, empty and whitespace-only text;
        /// virtual lets a subclass override the property.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public virtual string Descrizione { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        public int Ordine { get; set; }
        public string BackgroundColor { get; set; }
        public string TextColor { get; set; }
        public bool IsVisibileDispositivo { get; set; }
        /// <summary>
        /// A new instance starts as PuntoCassa; since the property is nullable, an explicit null
        /// can still replace it.
        /// </summary>
        public FwkEnumeratori.DispositivoType? DispositivoType { get; set; } = FwkEnumeratori.DispositivoType.PuntoCassa;

        public DateTime? DataInizioValidita { get; set; }
        public DateTime? DataFineValidita { get; set; }
        public string DescrizioneAggiuntiva1 { get; set; }
        public string DescrizioneAggiuntiva2 { get; set; }
        public string FontName { get; set; }
        public int? FontSize { get; set; }
        public bool IsFontBold { get; set; }
        public bool IsFontItalic { get; set; }
        public bool IsFontUnderline { get; set; }


        public OggettoGraficoDtoSave()
        {
        }
    }
}
