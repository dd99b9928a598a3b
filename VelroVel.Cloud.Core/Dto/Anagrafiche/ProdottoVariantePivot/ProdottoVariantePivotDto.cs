/*
 * A read-only pivoted view of a product combination. It carries up to ten variant values as
 * separate columns, each with its own ordering number, plus the restaurant role flags of the
 * linked article and a thumbnail. The save class adds nothing to its base.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ProdottoVariantePivot
{
    public class ProdottoVariantePivotDto : BaseAziendaEntityDto
    {
        public string ProdottoDescrizioneComposita { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// All three ids are nullable, so a row may lack a product, an article or a combination.
        /// </summary>
        public long? ProdottoId { get; set; }
        public long? ArticoloId { get; set; }
        public long? CombinazioneId { get; set; }
        public bool ArticoloRistorazioneIsMateriaPrima { get; set; }
        public bool ArticoloRistorazioneIsProdottoFinito { get; set; }
        public bool ArticoloRistorazioneIsSemilavorato { get; set; }
        public bool ArticoloRistorazioneIsVariazione { get; set; }
        /// <summary>
        /// The variants are fixed as ten numbered columns, not a list. A combination with fewer
        /// variants leaves the rest unset, and an eleventh cannot be represented without new
        /// properties.
        /// </summary>
        public string Variante1 { get; set; }
        public string Variante2 { get; set; }
        public string Variante3 { get; set; }
        public string Variante4 { get; set; }
        public string Variante5 { get; set; }
        public string Variante6 { get; set; }
        public string Variante7 { get; set; }
        public string Variante8 { get; set; }
        public string Variante9 { get; set; }
        public string Variante10 { get; set; }
        /// <summary>
        /// The ordering numbers are non-nullable ints, so an unused slot reads 0. Sorting by them
        /// cannot tell an empty slot from position 0.
        /// </summary>
        public int Variante1ProdottoOrdinamento { get; set; }
        public int Variante2ProdottoOrdinamento { get; set; }
        public int Variante3ProdottoOrdinamento { get; set; }
        public int Variante4ProdottoOrdinamento { get; set; }
        public int Variante5ProdottoOrdinamento { get; set; }
        public int Variante6ProdottoOrdinamento { get; set; }
        public int Variante7ProdottoOrdinamento { get; set; }
        public int Variante8ProdottoOrdinamento { get; set; }
        public int Variante9ProdottoOrdinamento { get; set; }
        public int Variante10ProdottoOrdinamento { get; set; }
        public string ImmagineCopertinaMiniatura { get; set; }
        public string ImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
    }

    /// <summary>
    /// Declares no members of its own, so only base-class fields can be saved and none of the pivot
    /// columns.
    /// </summary>
    public class ProdottoVariantePivotDtoSave : Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
    }
}
