/*
 * Holds one maximum-price row for a price list and a category combination, with the price list and
 * currency labels joined in for display. The combination's variants are spread over ten fixed
 * slots, and each slot holds a display value, a sort position and a code. The class has no logic
 * of its own.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Entities;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglioPrezzoMassimoVariantePivot
{
    /// <summary>
    /// Read row of a maximum price line laid out as a variant grid over a category combination,
    /// with variant slots 1 to 10.
    /// </summary>
    public class ListinoDettaglioPrezzoMassimoVariantePivotDto : BaseAziendaEntityDto
    {
        public string ListinoValutaDescrizione { get; set; }

        public string ListinoValutaSimbolo { get; set; }

        public string ListinoDescrizione { get; set; }

        /// <summary>
        /// This id is nullable, like the other combination ids below, so a reader must handle a row
        /// where these fields are empty.
        /// </summary>
        public long? CategoriaCombinazioneCombinazioneId { get; set; }
        
        public long? CategoriaCombinazioneCategoriaId { get; set; }
        
        public string CategoriaCombinazioneCategoriaCodice { get; set; }
        
        public string CategoriaCombinazioneCategoriaDescrizione { get; set; }
        
        /// <summary>
        /// This is a non-nullable long, unlike the combination ids, so every row carries a price
        /// list id.
        /// </summary>
        public long ListinoId { get; set; }
        
        public long? CategoriaCombinazioneId { get; set; }
        
        /// <summary>
        /// Upper limit for the unit price, with tax and before discount.
        /// </summary>
        public decimal PrezzoMassimoUnitarioSenzaScontoConImposta { get; set; }
        
        /// <summary>
        /// Variant slots n run parallel to VarianteNProdottoOrdinamento and VarianteNCodice.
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
        /// Sort positions are plain ints, so a slot that was never set reads as 0 rather than null.
        /// An ascending sort then puts empty slots ahead of any slot with a positive position.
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
        
        /// <summary>
        /// Codes are strings like the display values, so a slot that was never set keeps a null
        /// code.
        /// </summary>
        public string Variante1Codice { get; set; }
        
        public string Variante2Codice { get; set; }
        
        public string Variante3Codice { get; set; }
        
        public string Variante4Codice { get; set; }
        
        public string Variante5Codice { get; set; }
        
        public string Variante6Codice { get; set; }
        
        public string Variante7Codice { get; set; }
        
        public string Variante8Codice { get; set; }
        
        public string Variante9Codice { get; set; }
        
        public string Variante10Codice { get; set; }

        /// <summary>
        /// With this empty constructor, every property keeps its default: zero for the price and
        /// sort positions, and null for strings and nullable ids.
        /// </summary>
        public ListinoDettaglioPrezzoMassimoVariantePivotDto()
        {
        }
    }
}
