/*
 * Flattened price-ceiling row for a Listino and optional CategoriaCombinazione, with up to ten
 * variant slots. Each slot has a value, an ordering number and a code, all matched by number.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ListinoDettaglioPrezzoMassimoVariantePivot : BaseAziendaCodiceEntity
    {
        public virtual Listino Listino { get; set; }
        public long ListinoId { get; set; }
        public virtual CategoriaCombinazione CategoriaCombinazione { get; set; }
        /// <summary>
        /// A null CategoriaCombinazioneId means the row has no specific combination.
        /// </summary>
        public long? CategoriaCombinazioneId { get; set; }
        public decimal PrezzoMassimoUnitarioSenzaScontoConImposta { get; set; }
        /// <summary>
        /// The numbered suffix links each Variante value to the VarianteNProdottoOrdinamento and
        /// VarianteNCodice fields below.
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
        /// Ordering fields are non-nullable ints, so empty slots read as 0.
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
        /// VarianteNCodice holds the code that matches VarianteN. For example, Variante2Codice goes
        /// with Variante2.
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
    }
}
