/*
 * Read-side supplier-code record for an article: supplier id and display name, the code and
 * description used for it, and ordering limits. SoggettoId is non-nullable while the article link
 * ArticoloId is optional.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloFornitore
{
    public class ArticoloFornitoreDto : BaseAziendaEntityDto
    {
        public string SoggettoDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long SoggettoId { get; set; }
        public bool IsPredefinito { get; set; }
        public long? ArticoloId { get; set; }
        public int? TempoMedioConsegna { get; set; }
        public decimal? QuantitaMassimaEvadibileUnicoOrdineFornitore { get; set; }
    }
}
