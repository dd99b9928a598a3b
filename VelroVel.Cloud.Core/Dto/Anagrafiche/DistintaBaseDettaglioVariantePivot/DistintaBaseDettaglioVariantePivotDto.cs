/*
 * Flattens one DistintaBase detail row into a single record: the DistintaBaseId and ProdottoId it
 * links, two quantities with a unit, purchase-price figures and ids, article display and flag
 * fields, and up to ten variant values with their ordering numbers laid out as numbered
 * properties. Because of this pivot layout each variant position is a fixed property rather than a
 * list entry, so the row shape is the same whatever the variant count.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglioVariantePivot
{
    public class DistintaBaseDettaglioVariantePivotDto : BaseAziendaEntityDto
    {
        public string UnitaMisuraDescrizione { get; set; }

        public string ProdottoArticoloDescrizione { get; set; }

        public string PrezzoAcquistoValutaSimbolo { get; set; }

        public long? ArticoloRistorazioneArticoloId { get; set; }

        public long? ArticoloRistorazioneIsMateriaPrima { get; set; }

        public long? ArticoloRistorazioneIsSemilavorato { get; set; }

        public long? ArticoloRistorazioneIsProdottoFinito { get; set; }

        public decimal? PrezzoAcquistoConScontoSenzaImposta { get; set; }

        public long DistintaBaseId { get; set; }

        public long ProdottoId { get; set; }

        public decimal Quantita { get; set; }

        public decimal QuantitaSecondaria { get; set; }

        public long UnitaMisuraId { get; set; }
        
        /// <summary>
        /// Ten fixed slots: a row with three variant values can hold them in Variante1 to Variante3
        /// and leave Variante4 to Variante10 null; an eleventh value has no slot.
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
        /// Each ordering value pairs with the same-numbered Variante string; as non-nullable ints
        /// they read as 0 when unset, which is indistinguishable from an explicit 0.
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
        /// Two purchase-price figures are kept, this unit price and
        /// PrezzoAcquistoConScontoSenzaImposta; nothing here derives one from the other.
        /// </summary>
        public decimal? PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }

        /// <summary>
        /// Unlike UnitaMisuraId, the purchase unit id is nullable, so a row may carry no purchase
        /// unit at all.
        /// </summary>
        public long? UnitaMisuraAcquistoId { get; set; }

        public long? PrezzoAcquistoId { get; set; }

        public long? ArticoloRistorazioneId { get; set; }
    }
}
