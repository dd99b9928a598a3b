/*
 * Describes an activity: an optional Prodotto link, execution and non-productive times kept both
 * in minutes and in seconds, an optional quantity with its unit, and free notes. Nothing here
 * keeps the minute and second fields consistent, since each of the four nullable values is set on
 * its own.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class Attivita : BaseAziendaAnagraficaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        /// <summary>
        /// Not mapped, so it is never saved or loaded from the database; it only has a value when
        /// code sets it in memory.
        /// </summary>
        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }

        public virtual Prodotto Prodotto { get; set; }
        public long? ProdottoId { get; set; }

        public decimal? TempoSvolgimentoInMinuti { get; set; }
        public decimal? TempoNonProduttivoInMinuti { get; set; }

        public decimal? TempoSvolgimentoInSecondi { get; set; }
        public decimal? TempoNonProduttivoInSecondi { get; set; }

        public decimal? Quantita { get; set; }
        public virtual UnitaMisura UnitaMisuraQuantita { get; set; }
        public long? UnitaMisuraQuantitaId { get; set; }

        public string Note { get; set; }
    }
}
