/*
 * Write payload for a MenuRistorazione header. It extends BaseCodiceDescrizioneDtoSave with the
 * read model's settings, without the read model's five description strings.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazione
{
    public class MenuRistorazioneDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public FwkEnumeratori.MenuRistorazionePrezzoType MenuRistorazionePrezzoType { get; set; }
        public bool IsAttivo { get; set; }
        /// <summary>
        /// Nullable, so an omitted price stays null instead of becoming 0.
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
        /// Limits are nullable decimals, so a non-integer value is also accepted by the type.
        /// </summary>
        public decimal? NumeroMassimoPietanzeTurno { get; set; }
        public decimal? NumeroMassimoPietanzeOrdine { get; set; }
        public bool IsMenuAllYouCanEat { get; set; }


        public MenuRistorazioneDtoSave()
        {
        }
    }
}
