/*
 * Flattened product row with up to ten variant slots, each with an ordering number. It carries
 * copies of the ArticoloRistorazione role flags and implements
 * IBaseProdottoDescrizioneCompositaEntity through a NotMapped description.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;


namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ProdottoVariantePivot : BaseAziendaAnagraficaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        public virtual Articolo Articolo { get; set; }
        /// <summary>
        /// Both ArticoloId and CombinazioneId are nullable, so a row may reference either one,
        /// both, or neither.
        /// </summary>
        public long? ArticoloId { get; set; }
        public virtual Combinazione Combinazione { get; set; }
        public long? CombinazioneId { get; set; }
        /// <summary>
        /// These are plain booleans stored on this row and are not read through a navigation, so
        /// they must be kept in step with the ArticoloRistorazione values by whoever writes the
        /// row.
        /// </summary>
        public bool ArticoloRistorazioneIsMateriaPrima { get; set; }
        public bool ArticoloRistorazioneIsProdottoFinito { get; set; }
        public bool ArticoloRistorazioneIsSemilavorato { get; set; }
        public bool ArticoloRistorazioneIsVariazione { get; set; }
        /// <summary>
        /// VarianteN and VarianteNProdottoOrdinamento pair by number across ten slots.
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
        /// NotMapped, so the composite description required by the interface lives only in memory.
        /// </summary>
        [NotMapped] public string ProdottoDescrizioneComposita { get; set; }
    }
}
