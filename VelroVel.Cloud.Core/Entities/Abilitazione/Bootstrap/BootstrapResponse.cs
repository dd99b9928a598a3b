/*
 * Result of a bootstrap call: a flat set of company and licence settings. Nearly every value is
 * nullable, so a missing setting reads as null instead of false or zero and callers must supply
 * their own fallback. Only ModuliCommercialiLicenziati is created empty;
 * PathRisalitaAziendeNegozio and the two option objects stay null until assigned.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Object.EmailAutomazione;
using VelroVel.Cloud.Core.Object.Sms;
using FwkEnumeratori = VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap
{
    public partial class BootstrapResponse
	{
        #region Public Properties
        /// <summary>
        /// WidgetsType travels with WidgetsTypeDescrizione as a separate string, so setting one
        /// does not update the other.
        /// </summary>
        public FwkEnumeratori.WidgetsType? WidgetsType { get; set; }
        public FwkEnumeratori.SoftwareType? SoftwareType { get; set; }
        public string WidgetsTypeDescrizione { get; set; }
        public string NoteLicenza { get; set; }
        /// <summary>
        /// The two opening-hour bounds are plain strings. No format is checked here, so parsing
        /// rests with the consumer.
        /// </summary>
        public string StatisticheOrarioEsercizioDa { get; set; }
        public string StatisticheOrarioEsercizioA { get; set; }
        public bool? ArticoloAbilitaVisualizzazioneInGrigliaPerProdottoBarcode { get; set; }
        /// <summary>
        /// Decimal-place counts are nullable ints with no range check here. Null means the response
        /// carried no value.
        /// </summary>
        public int? NumeroDecimaliPrezzoVendita { get; set; }
        public int? NumeroDecimaliPrezzoAcquisto { get; set; }
        public int? NumeroDecimaliQuantita { get; set; }
        public int? NumeroDecimaliPercentuale { get; set; }
        public string LingueAbilitateTagIETFs { get; set; }
        public string DashboardAmbitoTemporaleDefault { get; set; }
        public bool? DashboardIsMultidonutGridInFrontDefault { get; set; }
        public string ValutaCodiceDefault { get; set; }
        /// <summary>
        /// The consent durations are nullable ints, and their names give the unit as months.
        /// </summary>
        public int? DurataMesiConsensoSms { get; set; }
        public int? DurataMesiConsensoEmail { get; set; }
        public int? DurataMesiConsensoTrattamentoDati { get; set; }
        public int? DurataMesiConsensoNotifiche { get; set; }
        /// <summary>
        /// Provider choices are nullable enums. EsendexSms and the email automation options are
        /// separate objects that may be null even when a provider is set.
        /// </summary>
        public FwkEnumeratori.ProviderSmsType? ProviderSmsType { get; set; }
        public EsendexSmsOpzioneObject EsendexSms { get; set; }
        public FwkEnumeratori.ProviderNotificaAppType? ProviderNotificaAppType { get; set; }
        /// <summary>
        /// ProviderNotificaApp2Type uses the same enum as ProviderNotificaAppType, so two app
        /// notification providers can be reported at once.
        /// </summary>
        public FwkEnumeratori.ProviderNotificaAppType? ProviderNotificaApp2Type { get; set; }
        public ImpostazioniInvioEmailAutomazioneOpzioneObject ImpostazioniInvioEmailAutomazioneOpzioneObject { get; set; }
        public FwkEnumeratori.ProviderEmailType? ProviderEmailType { get; set; }
        /// <summary>
        /// The SendInBlue settings, API key included, are plain strings with no validation here.
        /// </summary>
        public string SendInBlueApiKey { get; set; }
        public string SendInBlueWebookCallbackMainUrl { get; set; }
        public string SendInBlueDefaultFromName { get; set; }
        public string SendInBlueDefaultFromEmail { get; set; }
        public string SendInBlueDefaultReplyTo { get; set; }
        public string GoogleKmlApiKey { get; set; }
        public double? LatitudineGradiDecimaliKml { get; set; }
        public double? LongitudineGradiDecimaliKml { get; set; }
        public long? MagazzinoCorrenteId { get; set; }
        public string OggettoGraficoBackgroundColor { get; set; }
        public string OggettoGraficoTextColor { get; set; }
        public bool? UpdateAncestorDefault { get; set; }
        public bool? DeleteAncestorDefault { get; set; }
        public long? SezionalePredefinitoId { get; set; }
        public long? UnitaMisuraPredefinitaId { get; set; }
        /// <summary>
        /// Each PredefinitoId below is a separate nullable id, one for each document kind in its
        /// name. It is null when no default is configured for that kind.
        /// </summary>
        public long? DocumentoTrasportoAttivoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? FatturaAttivaTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? MovimentoMagazzinoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? OrdineClienteTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? OrdineFornitoreTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? PreventivoAttivoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? PreventivoPassivoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? ScontrinoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? RicevutaTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? FatturaPassivaTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? DocumentoTrasportoPassivoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? PrecontoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? ScontrinoNonFiscaleTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public long? SospesoClienteTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public bool? AttivaBestOffer { get; set; }
        public long? ListinoUfficialeId { get; set; }
        public bool? ConsideraPrezzoDiListinoInBestOffer { get; set; }
        /// <summary>
        /// PathRisalitaAziendeNegozio has no initializer, so it is null unless the producer sets
        /// it, unlike the licensed module list below.
        /// </summary>
        public List<PathRisalitaAziendaObject> PathRisalitaAziendeNegozio { get; set; }
        public List<ModuloCommercialeBootstrapObject> ModuliCommercialiLicenziati { get; set; } = new List<ModuloCommercialeBootstrapObject>();        
        public bool? IsCalcolaPartendoDaPrezzoLordo { get; set; }
        public long? ImpostaPredefinitaId { get; set; }
        /// <summary>
        /// These three flags are non-nullable bools, so an unset value cannot be told apart from
        /// false.
        /// </summary>
        public bool IsDueRetailCouponMotoreCalcoloOnline { get; set; }
        public bool IsDueRetailFidelityMotoreCalcoloOnline { get; set; }
        public bool IsAbilitaMascheraGiacenzePerMagazzino { get; set; }
        public string UrlReportingServer { get; set; }
        #endregion
    }
}
