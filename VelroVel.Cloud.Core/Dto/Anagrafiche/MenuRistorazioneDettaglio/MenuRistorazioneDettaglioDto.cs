/*
 * Read model for one product line of a menu. It has MenuRistorazioneId, ProdottoId, ordering,
 * price, currency and limits. It also carries descriptions and a nullable category id for the
 * product's article.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneDettaglio
{
    public class MenuRistorazioneDettaglioDto : Base.BaseAziendaEntityDto
    {
        public string ValutaDescrizione { get; set; }
        public string ProdottoArticoloCategoriaDescrizione { get; set; }
        public string ProdottoArticoloCategoriaCategoriaGruppoDescrizione { get; set; }
        public long? ProdottoArticoloCategoriaId { get; set; }
        public long MenuRistorazioneId { get; set; }
        public int Ordinamento { get; set; }
        public long ProdottoId { get; set; }
        public decimal PrezzoUnitarioConImposta { get; set; }
        /// <summary>
        /// Non-nullable here, unlike MenuRistorazioneDto's nullable ValutaId, so an unset value
        /// reads as 0.
        /// </summary>
        public long ValutaId { get; set; }
        public decimal? NumeroMassimoPietanzeOrdine { get; set; }
        public bool IsTimerMenu { get; set; }
        /// <summary>
        /// Nullable; null is distinct from a minimum of 0.
        /// </summary>
        public decimal? QuantitaMinima { get; set; }
        public string ProdottoDescrizioneComposita { get; set; }


        public MenuRistorazioneDettaglioDto()
        {
        }
    }
}
