/*
 * Flattens one Listino detail into a single row: the list and optional product it links, base
 * prices with and without tax, add-on and reduction prices, a discount with its ScontoType, two
 * tax ids, four classification flags, and up to ten variant values, each with an ordering number
 * and a code. Display strings for tax, currency, article, category and department levels sit
 * beside the ids they describe, and the save type carries none of these members.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglioVariantePivot
{
    public class ListinoDettaglioVariantePivotDto : BaseAziendaEntityDto
    {
        public string ImpostaDescrizione { get; set; }

        public string ListinoValutaDescrizione { get; set; }

        public string ListinoValutaSimbolo { get; set; }

        /// <summary>
        /// ImpostaPercentuale is a plain decimal beside ImpostaId; nothing here ties it to the
        /// price pairs below.
        /// </summary>
        public decimal ImpostaPercentuale { get; set; }

        public string TipologiaListinoDettaglioTypeDescrizione { get; set; }

        public string ProdottoArticoloCodice { get; set; }

        public string ProdottoArticoloDescrizione { get; set; }

        public long? ProdottoArticoloCategoriaId { get; set; }

        public string ProdottoArticoloCategoriaDescrizione { get; set; }

        public long? ProdottoArticoloCategoriaCategoriaPadreId { get; set; }

        public string ProdottoArticoloCategoriaCategoriaPadreDescrizione { get; set; }

        public long? ProdottoArticoloRepartoId { get; set; }

        public string ProdottoArticoloRepartoDescrizione { get; set; }

        public long? ProdottoArticoloRepartoRepartoPadreId { get; set; }

        public string ProdottoArticoloRepartoRepartoPadreDescrizione { get; set; }

        public long ListinoId { get; set; }
        
        public long? ProdottoId { get; set; }
        
        /// <summary>
        /// Each price appears twice, SenzaImposta and ConImposta; both are stored and neither is
        /// computed here, so whoever fills the row must keep the pair consistent.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        
        /// <summary>
        /// Sconto is text and ScontoType a non-nullable enum that reads as its zero member when
        /// unset; how the text is read is not decided in this type.
        /// </summary>
        public string Sconto { get; set; }

        public ScontoType ScontoType { get; set; }

        public long? ImpostaId { get; set; }
        
        /// <summary>
        /// ImpostaAsportoId is a second, separate optional tax id; it and ImpostaId can each be
        /// null on its own.
        /// </summary>
        public long? ImpostaAsportoId { get; set; }
        
        /// <summary>
        /// Aggiunta and Diminuzione prices are non-nullable decimals, so a row that uses neither
        /// carries 0 in all four.
        /// </summary>
        public decimal PrezzoUnitarioAggiuntaSenzaScontoSenzaImposta { get; set; }
        
        public decimal PrezzoUnitarioAggiuntaSenzaScontoConImposta { get; set; }
        
        public decimal PrezzoUnitarioDiminuzioneSenzaScontoSenzaImposta { get; set; }
        
        public decimal PrezzoUnitarioDiminuzioneSenzaScontoConImposta { get; set; }
        
        /// <summary>
        /// Ten fixed variant slots; the same number links the value, its ordering and its code, so
        /// Variante2, Variante2ProdottoOrdinamento and Variante2Codice all describe one position.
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
        /// Ordering numbers are non-nullable ints defaulting to 0, so an empty slot and an explicit
        /// ordering of 0 look alike.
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
        /// Four independent bools; nothing here stops more than one of them being true at once.
        /// </summary>
        public bool IsProdottoFinito { get; set; }

        public bool IsMateriaPrima { get; set; }

        public bool IsSemilavorato { get; set; }

        public bool IsVariazione { get; set; }

        /// <summary>
        /// These article, category and list strings are separate from the ProdottoArticolo-prefixed
        /// ones above and are filled independently of them.
        /// </summary>
        public string ArticoloDescrizione { get; set; }

        public string ArticoloCodice { get; set; }

        public string CategoriaDescrizione { get; set; }

        public string CategoriaPadreDescrizione { get; set; }

        public string ListinoDescrizione { get; set; }
        /// <summary>
        /// ProdottoDescrizioneComposita is one prebuilt string; the variant properties are not
        /// joined into it by this type.
        /// </summary>
        public string ProdottoDescrizioneComposita { get; set; }
    }
}
