/*
 * Flattened row of a DistintaBase detail that pairs a Prodotto with quantities, a unit of measure
 * and up to ten variant slots, each with an ordering number. An optional purchase unit,
 * PrezzoAcquisto and ArticoloRistorazione can be attached, and one NotMapped price is carried only
 * in memory.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class DistintaBaseDettaglioVariantePivot : BaseAziendaEntity
    {
        public virtual DistintaBase DistintaBase { get; set; }
        public long DistintaBaseId { get; set; }
        public virtual Prodotto Prodotto { get; set; }
        public long ProdottoId { get; set; }
        /// <summary>
        /// Both quantities are non-nullable decimals, so an unset value reads as 0 rather than
        /// null.
        /// </summary>
        public decimal Quantita { get; set; }
        public decimal QuantitaSecondaria { get; set; }
        public virtual UnitaMisura UnitaMisura { get; set; }
        public long UnitaMisuraId { get; set; }
        /// <summary>
        /// Variante1 to Variante10 pair by number with the VarianteNProdottoOrdinamento fields
        /// below. For example, Variante3 goes with Variante3ProdottoOrdinamento. Unused slots stay
        /// null strings with ordering 0.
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
        /// The purchase price and the purchase unit, price and restaurant-article keys are all
        /// nullable, so a detail row can exist with none of them set.
        /// </summary>
        public decimal? PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public virtual UnitaMisura UnitaMisuraAcquisto { get; set; }
        public long? UnitaMisuraAcquistoId { get; set; }
        public virtual PrezzoAcquisto PrezzoAcquisto { get; set; }
        public long? PrezzoAcquistoId { get; set; }   
        public virtual ArticoloRistorazione ArticoloRistorazione { get; set; }
        public long? ArticoloRistorazioneId { get; set; }
        /// <summary>
        /// NotMapped, so this price is never read from or written to the database and must be
        /// computed by the code that builds the object.
        /// </summary>
        [NotMapped] public decimal? PrezzoAcquistoConScontoSenzaImposta { get; set; }
    }
}
