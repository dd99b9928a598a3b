/*
 * Read shape of an Attivita: code, description, optional product, quantity with its unit and a
 * note. Working and non-productive times are held separately in minutes and in seconds, and the
 * unit symbol and product description are added for display.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Attivita
{
    public class AttivitaDto : Base.BaseAziendaEntityDto
    {
        public string UnitaMisuraQuantitaSimbolo { get; set; }

        public string ProdottoDescrizioneComposita { get; set; }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? ProdottoId { get; set; }
        public decimal? TempoSvolgimentoInMinuti { get; set; }
        public decimal? TempoNonProduttivoInMinuti { get; set; }
        public decimal? TempoSvolgimentoInSecondi { get; set; }
        public decimal? TempoNonProduttivoInSecondi { get; set; }
        public decimal? Quantita { get; set; }
        public long? UnitaMisuraQuantitaId { get; set; }
        public string Note { get; set; }
    }
}
