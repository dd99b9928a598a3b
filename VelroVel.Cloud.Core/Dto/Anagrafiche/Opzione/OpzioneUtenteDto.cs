/*
 * Flat bag of user-level option values grouped by area: statistics, number formatting, calendar,
 * SMS, email and app-notification providers, consent durations, map settings, default document
 * causals, pricing, fidelity, electronic invoicing and withholding. The class has no behaviour,
 * and its empty constructor leaves every member at its default. All but two members start as null,
 * so a caller can tell "not configured" apart from false or zero. The exceptions are the two
 * non-nullable enums, ModalitaCalcoloDistanzaKmlType and ProviderConteggioPersoneType. Nested
 * option objects are held by reference and stay null until assigned.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Opzione
{
    public class OpzioneUtenteDto
    {
        /// <summary>
        /// The opening-hour bounds are plain strings. The class neither parses them nor checks that
        /// Da comes before A.
        /// </summary>
        public string StatisticheOrarioEsercizioDa { get; set; }
        public string StatisticheOrarioEsercizioA { get; set; }
        public System.Nullable<bool> ArticoloAbilitaVisualizzazioneInGrigliaPerProdottoBarcode { get; set; }
        /// <summary>
        /// The four decimal-place counts are independent nullable ints with no bounds, so a
        /// negative or very large value is stored as given.
        /// </summary>
        public System.Nullable<int> NumeroDecimaliPrezzoVendita { get; set; }
        public System.Nullable<int> NumeroDecimaliPrezzoAcquisto { get; set; }
        public System.Nullable<int> NumeroDecimaliQuantita { get; set; }
        public System.Nullable<int> NumeroDecimaliPercentuale { get; set; }
        /// <summary>
        /// Id lists and language tags are each a single string. This class does no splitting or
        /// validation, so any separator or IETF tag format is applied by whatever reads them.
        /// </summary>
        public string StatisticheEscludiTipoDocumentoCausaleDocumentoIds { get; set; }
        public string LingueAbilitateTagIETFs { get; set; }
        /// <summary>
        /// The first weekday is a bare number with no range attached, and IsNumeroSettimanaIso8601
        /// is only a flag. No week calculation happens in this class.
        /// </summary>
        public System.Nullable<int> NumeroPrimoGiornoDellaSettimana { get; set; }
        public System.Nullable<bool> IsNumeroSettimanaIso8601 { get; set; }
        public System.Nullable<bool> FidelityRicaricaTesseraNonAttiva { get; set; }
        public string DashboardAmbitoTemporaleDefault { get; set; }
        public System.Nullable<bool> DashboardIsMultidonutGridInFrontDefault { get; set; }
        public string ValutaCodiceDefault { get; set; }
        /// <summary>
        /// Provider-specific SMS settings live in their own objects, and ProviderSmsType is a
        /// separate enum. The class does not link the enum value to either object.
        /// </summary>
        public VelroVel.Cloud.Core.Object.Sms.EsendexSmsOpzioneObject EsendexSms { get; set; }
        public VelroVel.Cloud.Core.Object.Sms.MailUpSmsOpzioneObject MailUpSms { get; set; }
        public System.Nullable<FwkEnumeratori.ProviderSmsType> ProviderSmsType { get; set; }
        /// <summary>
        /// App-notification settings come in two parallel sets, one plain and one marked 2. Each
        /// set has its own provider enum and its own WebApp and Dordator objects of the same types.
        /// </summary>
        public System.Nullable<FwkEnumeratori.ProviderNotificaAppType> ProviderNotificaAppType { get; set; }
        public System.Nullable<FwkEnumeratori.ProviderNotificaAppType> ProviderNotificaApp2Type { get; set; }
        /// <summary>
        /// This property and ImpostazioniInvioEmailAutomazioneOpzioneObject further down share a
        /// type but are separate properties. Assigning one leaves the other null.
        /// </summary>
        public VelroVel.Cloud.Core.Object.EmailAutomazione.ImpostazioniInvioEmailAutomazioneOpzioneObject ImpostazioniInvioEmailAutomazione { get; set; }
        public VelroVel.Cloud.Core.Object.NotificheApp.WebAppNotificheAppOpzioneObject WebAppNotificheAppOpzioneObject { get; set; }
        public VelroVel.Cloud.Core.Object.NotificheApp.DordatorNotificheAppOpzioneObject DordatorNotificheAppOpzioneObject { get; set; }
        public VelroVel.Cloud.Core.Object.NotificheApp.WebAppNotificheAppOpzioneObject WebAppNotificheApp2OpzioneObject { get; set; }
        public VelroVel.Cloud.Core.Object.NotificheApp.DordatorNotificheAppOpzioneObject DordatorNotificheApp2OpzioneObject { get; set; }
        /// <summary>
        /// Consent durations are month counts per channel. Null means no value was supplied, which
        /// is distinct from 0.
        /// </summary>
        public System.Nullable<int> DurataMesiConsensoSms { get; set; }
        public System.Nullable<int> DurataMesiConsensoEmail { get; set; }
        public System.Nullable<int> DurataMesiConsensoTrattamentoDati { get; set; }
        public System.Nullable<int> DurataMesiConsensoNotifiche { get; set; }
        /// <summary>
        /// Email settings cover a provider enum, a set of SendInBlue strings and a separate SMTP
        /// block. The class does not tie the enum to either set.
        /// </summary>
        public System.Nullable<FwkEnumeratori.ProviderEmailType> ProviderEmailType { get; set; }
        public string SendInBlueApiKey { get; set; }
        public string SendInBlueWebookCallbackMainUrl { get; set; }
        public string SendInBlueDefaultFromName { get; set; }
        public string SendInBlueDefaultFromEmail { get; set; }
        public string SendInBlueDefaultReplyTo { get; set; }
        public string GoogleKmlApiKey { get; set; }
        /// <summary>
        /// The map reference point is held as doubles in decimal degrees. There is no range check,
        /// so a latitude of 95 or a longitude of 200 is kept as given.
        /// </summary>
        public System.Nullable<double> LatitudineGradiDecimaliKml { get; set; }
        public System.Nullable<double> LongitudineGradiDecimaliKml { get; set; }
        public System.Nullable<long> MagazzinoCorrenteId { get; set; }
        public string SmtpFrom { get; set; }
        public string SmtpFromName { get; set; }
        public string SmtpHost { get; set; }
        public string SmtpPassword { get; set; }
        /// <summary>
        /// SmtpPort is a nullable int with no range check, so null stays distinct from any port
        /// number.
        /// </summary>
        public System.Nullable<int> SmtpPort { get; set; }
        public string SmtpUsername { get; set; }
        public string EscludiTipoDocumentoIds { get; set; }
        public System.Nullable<bool> UpdateAncestorDefault { get; set; }
        public System.Nullable<bool> DeleteAncestorDefault { get; set; }
        public System.Nullable<long> SezionalePredefinitoId { get; set; }
        public System.Nullable<long> UnitaMisuraPredefinitaId { get; set; }
        /// <summary>
        /// Each document kind has its own nullable default TipoDocumentoCausaleDocumento Id. The
        /// Ids are independent, and null means no default is set for that kind.
        /// </summary>
        public System.Nullable<long> DocumentoTrasportoAttivoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> FatturaAttivaTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> MovimentoMagazzinoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> OrdineClienteTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> OrdineFornitoreTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> PreventivoAttivoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> PreventivoPassivoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> ScontrinoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> RicevutaTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> FatturaPassivaTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> DocumentoTrasportoPassivoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> PrecontoTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> ScontrinoNonFiscaleTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        public System.Nullable<long> SospesoClienteTipoDocumentoCausaleDocumentoPredefinitoId { get; set; }
        /// <summary>
        /// Best-offer and price-list settings are independent nullable values. The class does not
        /// require ListinoUfficialeId to be set when AttivaBestOffer is true.
        /// </summary>
        public System.Nullable<bool> AttivaBestOffer { get; set; }
        public System.Nullable<long> ListinoUfficialeId { get; set; }
        public System.Nullable<bool> ConsideraPrezzoDiListinoInBestOffer { get; set; }
        public System.Nullable<long> ImpostaPredefinitaId { get; set; }
        public System.Nullable<bool> IsCalcolaPartendoDaPrezzoLordo { get; set; }
        public string OggettoGraficoTextColor { get; set; }
        public string OggettoGraficoBackgroundColor { get; set; }
        public VelroVel.Cloud.Core.Object.EmailAutomazione.ImpostazioniInvioEmailAutomazioneOpzioneObject ImpostazioniInvioEmailAutomazioneOpzioneObject { get; set; }
        public string PrefissoCodiceTesseraFidelity { get; set; }
        public System.Nullable<bool> IsFidelityConsideraRigheTransazioneErogazionePremi { get; set; }
        /// <summary>
        /// Send priorities per channel are unbounded nullable ints, and this class gives no meaning
        /// to their order.
        /// </summary>
        public System.Nullable<int> PrioritaInvioSms { get; set; }
        public System.Nullable<int> PrioritaInvioEmail { get; set; }
        public System.Nullable<int> PrioritaInvioNotificheApp { get; set; }
        public string EmailSpedizioneErroriInCasoDiMancataNotifica { get; set; }
        public VelroVel.Cloud.Core.Object.ImpostazioniFiskalyOpzioneObject ImpostazioniFiskalyOpzioneObject { get; set; }
        public System.Nullable<bool> IsDdtCalcoloAutomaticoPesoVolume { get; set; }
        /// <summary>
        /// This enum is non-nullable, so an instance built by the empty constructor holds the
        /// enum's zero member here and cannot signal "unset".
        /// </summary>
        public FwkEnumeratori.ModalitaCalcoloDistanzaKmlType ModalitaCalcoloDistanzaKmlType { get; set; }
        public System.Nullable<bool> IsDueRetailCouponMotoreCalcoloOnline { get; set; }
        public System.Nullable<bool> IsDueRetailFidelityMotoreCalcoloOnline { get; set; }
        public VelroVel.Cloud.Core.Object.ConteggioPersone.ConteggioPersoneVemcountOpzioneObject ConteggioPersoneVemcountOpzioneObject { get; set; }
        /// <summary>
        /// This enum is also non-nullable, so it too defaults to the enum's zero value rather than
        /// null.
        /// </summary>
        public FwkEnumeratori.ProviderConteggioPersoneType ProviderConteggioPersoneType { get; set; }
        public string ConteggioPersoneSchedulatedJobId { get; set; }
        public System.Nullable<bool> IsAbilitaMascheraGiacenzePerMagazzino { get; set; }
        /// <summary>
        /// There are three separate nullable Imposta Ids, one per expense kind. None of them falls
        /// back to ImpostaPredefinitaId within this class.
        /// </summary>
        public System.Nullable<long> SpeseTrasportoImpostaId { get; set; }
        public System.Nullable<long> SpeseIncassoImpostaId { get; set; }
        public System.Nullable<long> SpeseBolloImpostaId { get; set; }
        public System.Nullable<bool> FatturaElettronicaIsArrotondaTotaleConTagSpecifico { get; set; }
        public System.Nullable<bool> FatturaElettronicaIsCreaSottoCartellePerBollettario { get; set; }
        /// <summary>
        /// All REA fields are strings, including the share capital, so no numeric or yes/no format
        /// is enforced.
        /// </summary>
        public string ReaNumeroRea { get; set; }
        public string ReaCapitaleSociale { get; set; }
        public string ReaSocioUnico { get; set; }
        public string ReaStatoLiquidazione { get; set; }
        public string ReaUfficio { get; set; }
        public System.Nullable<long> FatturaElettronicaSoggettoClienteIntermediarioId { get; set; }
        public string FatturaElettronicaSoggettoClienteIntermediarioCodiceEori { get; set; }
        public string FatturaElettronicaSoggettoEmittente { get; set; }
        public System.Nullable<bool> ConaiIsAttivo { get; set; }
        public string ConaiRigaDescrittiva { get; set; }
        public string CarattereSeparatoreNumeroDocumento { get; set; }
        public System.Nullable<bool> FatturaElettronicaIsGestioneRigaDescrittiva { get; set; }
        /// <summary>
        /// The date pattern, number pattern and composed format are three separate strings. Nothing
        /// here builds FatturaElettronicaFormatoNumeroDocumento from the patterns or from
        /// CarattereSeparatoreNumeroDocumento.
        /// </summary>
        public string FatturaElettronicaFormatoNumeroDocumentoDataPattern { get; set; }
        public string FatturaElettronicaFormatoNumeroDocumentoNumeroPattern { get; set; }
        public string FatturaElettronicaFormatoNumeroDocumento { get; set; }
        /// <summary>
        /// Withholding settings come in two parallel sets, Prima and Seconda, each with its own
        /// active flag, type code and payment causal. Only the Seconda set has a denomination
        /// field.
        /// </summary>
        public System.Nullable<bool> RitenutaPrimaIsAttiva { get; set; }
        public string RitenutaPrimaCodiceTipo { get; set; }
        public System.Nullable<bool> RitenutaSecondaIsAttiva { get; set; }
        public string RitenutaSecondaCodiceTipo { get; set; }
        public string RitenutaSecondaCausalePagamento { get; set; }
        public string RitenutaPrimaCausalePagamento { get; set; }
        public string RitenutaSecondaDenominazione { get; set; }
        public System.Nullable<bool> RitenutaIsAttivaMassimale { get; set; }
        /// <summary>
        /// The cap and the percentages are nullable decimals. The class neither relates a
        /// Percentuale to its TotalePercentuale nor applies the cap, so values such as 20 and 100
        /// are simply stored.
        /// </summary>
        public System.Nullable<decimal> RitenutaMassimalePerCliente { get; set; }
        public System.Nullable<decimal> RitenutaPrimaPercentuale { get; set; }
        public System.Nullable<decimal> RitenutaPrimaTotalePercentuale { get; set; }
        public System.Nullable<decimal> RitenutaSecondaPercentuale { get; set; }
        public System.Nullable<decimal> RitenutaSecondaTotalePercentuale { get; set; }
        public System.Nullable<bool> FatturaElettronicaIsInviaCopiaEmailFromProvider { get; set; }
        /// <summary>
        /// The check-day count is a nullable int with no lower bound, so 0 or a negative number is
        /// accepted as is.
        /// </summary>
        public System.Nullable<int> FatturaElettronicaNumeroGiorniControllo { get; set; }
        public System.Nullable<bool> FatturaElettronicaIsIncludiEstremiDDTSePresenti { get; set; }
		
        public OpzioneUtenteDto()
        {
        }
    }
}
