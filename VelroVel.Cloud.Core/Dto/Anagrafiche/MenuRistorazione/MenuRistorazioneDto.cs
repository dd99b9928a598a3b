/*
 * Read model for a MenuRistorazione header. Five description strings come first, then the members
 * that CategoriaRistorazione's sibling MenuRistorazioneDtoSave also carries. Price, currency, tax,
 * category and limit values are nullable, while every flag is a plain bool.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazione
{
    public class MenuRistorazioneDto : Base.BaseAziendaEntityDto
    {
        public string MenuRistorazionePrezzoTypeDescrizione { get; set; }
        public string ValutaDescrizione { get; set; }
        public string ImpostaDescrizione { get; set; }
        public string CategoriaDeliveryDescrizione { get; set; }
        public string CategoriaScaricoImpastoDescrizione { get; set; }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public FwkEnumeratori.MenuRistorazionePrezzoType MenuRistorazionePrezzoType { get; set; }
        public bool IsAttivo { get; set; }
        /// <summary>
        /// Nullable prices, so null is distinct from a price of 0.
        /// </summary>
        public decimal? PrezzoUnitarioSenzaImposta { get; set; }
        public decimal? PrezzoUnitarioConImposta { get; set; }
        public long? ValutaId { get; set; }
        public long? ImpostaId { get; set; }
        public bool IsApplicaPrezzoVariazioneAggiunta { get; set; }
        public bool IsApplicaPrezzoVariazioneDiminuzione { get; set; }
        public bool IsUtilizzaComposizioni { get; set; }
        public bool IsUtilizzaFormati { get; set; }
        public bool IsAttivoControlloLimitePietanze { get; set; }
        public long? CategoriaDeliveryId { get; set; }
        public long? CategoriaScaricoImpastoId { get; set; }
        /// <summary>
        /// Nullable decimal limits; null is distinct from a limit of 0.
        /// </summary>
        public decimal? NumeroMassimoPietanzeTurno { get; set; }
        public decimal? NumeroMassimoPietanzeOrdine { get; set; }
        public bool IsMenuAllYouCanEat { get; set; }

        public MenuRistorazioneDto()
        {
        }
    }
}
