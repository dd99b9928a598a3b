/*
 * Declares the contract of a service over Opzione entities. On top of the inherited
 * IBaseAziendaService members, it exposes settings through typed asynchronous accessors. Each
 * accessor takes no arguments and yields one value, typed as bool, int, long, double, decimal,
 * string, DateTime?, an enum from FwkEnumeratori, or a composite options object, so callers
 * receive typed values instead of raw records. Only GetOpzioneAsync and
 * GetOpzioniPerChiaveRaccordoAsync take input, and they return Opzione lists. An ImportoService
 * property is exposed alongside them.
 */
using System;
using System.Collections.Generic;

using System.Threading.Tasks;

using VelroVel.Cloud.Core.Entities.Anagrafiche.Opzione;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Object.ConteggioPersone;
using VelroVel.Cloud.Core.Object.EmailAutomazione;
using VelroVel.Cloud.Core.Object.NotificheApp;
using VelroVel.Cloud.Core.Object.Sms;
using VelroVel.Cloud.Core.Services.Base;
using VelroVel.Cloud.Core.Services.Importo;

using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    /// <summary>
    /// Opzione is fixed as the entity type, so it must derive from BaseAziendaEntity. The
    /// duplication, bulk-update and IBaseEntityService members all apply to it.
    /// </summary>
    public interface IOpzioneService : IBaseAziendaService<Opzione>
    {
        /// <summary>
        /// A read-only property gives callers an IImportoService instance straight from this
        /// service.
        /// </summary>
        IImportoService ImportoService { get; }
        Task<bool> IsCalcolaPartendoDaPrezzoLordoAsync();
        /// <summary>
        /// Takes a QueryObject and returns Opzione records as a list, so it yields entities where
        /// the accessors below yield single typed values.
        /// </summary>
        Task<List<Opzione>> GetOpzioneAsync(QueryObject queryObject);
        Task<SoftwareType> SoftwareTypeAsync();
        Task<WidgetsType> WidgetsTypeAsync();
        Task<string> StatisticheOrarioEsercizioDaAsync();
        Task<string> StatisticheOrarioEsercizioAAsync();
        /// <summary>
        /// The last export and import timestamps are nullable, so callers must handle null before
        /// using the value as a date.
        /// </summary>
        Task<DateTime?> LastExportDataTimeAsync();
        Task<DateTime?> LastImportDataTimeAsync();
        Task<string> LastExportDataUsernameAsync();
        Task<string> LastImportDataUsernameAsync();
        Task<ProdottoDescrizioneCompositaConfigurationOpzioneObject> ProdottoDescrizioneCompositaConfigurationAsync();
        Task<int> GiorniPreavvisoScadenzaLicenzaAsync();
        /// <summary>
        /// The SMTP host, port, username, password and sender come back as separate values, so code
        /// building a connection must read each one.
        /// </summary>
        Task<string> SmtpFromAsync();
        Task<string> SmtpHostAsync();
        Task<string> SmtpPasswordAsync();
        Task<int> SmtpPortAsync();
        Task<string> SmtpUsernameAsync();
        Task<bool> ArticoloAbilitaVisualizzazioneInGrigliaPerProdottoBarcodeAsync();
        /// <summary>
        /// There are four decimal-count settings, all ints: sale price, purchase price, quantity
        /// and percentage. Rounding code must pick the one that matches the value it formats.
        /// </summary>
        Task<int> NumeroDecimaliPrezzoVenditaAsync();
        Task<int> NumeroDecimaliPrezzoAcquistoAsync();
        Task<int> NumeroDecimaliQuantitaAsync();
        Task<int> NumeroDecimaliPercentualeAsync();
        /// <summary>
        /// Some settings, such as excluded document-type ids and enabled IETF language tags, come
        /// back as single strings. Callers must split and parse them, and these signatures enforce
        /// no format.
        /// </summary>
        Task<string> StatisticheEscludiTipoDocumentoCausaleDocumentoIdsAsync();
        Task<string> LingueAbilitateTagIETFsAsync();
        Task<bool> AbilitaWidgetDaFattoWidgetAsync();
        /// <summary>
        /// Week numbering is set by an ISO 8601 flag plus an int for the first day of the week,
        /// which callers map to a day.
        /// </summary>
        Task<bool> IsNumeroSettimanaIso8601Async();
        Task<int> NumeroPrimoGiornoDellaSettimanaAsync();
        Task<bool> OpzioneFidelityRicaricaTesseraNonAttivaAsync();
        Task<string> OpzioneDashboardAmbitoTemporaleDefaultAsync();
        Task<bool> OpzioneDashboardIsMultidonutGridInFrontDefaultAsync();
        Task<string> OpzioneValutaCodiceDefaultAsync();
        /// <summary>
        /// Takes one key string and returns a list of Opzione records, so one key may correspond to
        /// more than one record.
        /// </summary>
        Task<List<Opzione>> GetOpzioniPerChiaveRaccordoAsync(string chiaveRaccordo);
        /// <summary>
        /// Provider choices are enums (ProviderSmsType, ProviderNotificaAppType,
        /// ProviderEmailType), while each provider's settings arrive as their own options object. A
        /// caller can read the enum to learn which object applies.
        /// </summary>
        Task<EsendexSmsOpzioneObject> OpzioneEsendexSmsAsync();
        Task<MailUpSmsOpzioneObject> OpzioneMailUpSmsAsync();
        Task<ProviderSmsType> ProviderSmsTypeAsync();
        Task<ProviderNotificaAppType> ProviderNotificaAppTypeAsync();
        Task<ImpostazioniInvioEmailAutomazioneOpzioneObject> OpzioneImpostazioniInvioEmailAutomazioneAsync();
        Task<WebAppNotificheAppOpzioneObject> OpzioneWebAppNotificheAppAsync();
        Task<DordatorNotificheAppOpzioneObject> OpzioneDordatorNotificheAppAsync();
        /// <summary>
        /// Consent durations are whole months as ints, one per channel: SMS, email, TrattamentoDati
        /// and notifications.
        /// </summary>
        Task<int> DurataMesiConsensoSmsAsync();
        Task<int> DurataMesiConsensoEmailAsync();
        Task<int> DurataMesiConsensoTrattamentoDatiAsync();
        Task<int> DurataMesiConsensoNotificheAsync();
        Task<ProviderEmailType> ProviderEmailTypeAsync();
        Task<string> SendInBlueApiKeyAsync();
        Task<string> SendInBlueWebookCallbackMainUrlAsync();
        Task<string> SmtpFromNameAsync();
        Task<string> SendInBlueDefaultFromNameAsync();
        Task<string> SendInBlueDefaultFromEmailAsync();
        Task<string> SendInBlueDefaultReplyToAsync();
        Task<string> GoogleKmlApiKeyAsync();
        Task<double> LatitudineGradiDecimaliKmlAsync();
        Task<double> LongitudineGradiDecimaliKmlAsync();
        /// <summary>
        /// Default-record ids such as the current warehouse, the default sezionale and the default
        /// causals are long, not long?, so these signatures have no null to signal an unset
        /// default.
        /// </summary>
        Task<long> MagazzinoCorrenteIdAsync();
        Task<string> TokenDordatorAsync();
        /// <summary>
        /// These accessors, suffixed 2, repeat the notification accessors with the same return
        /// types, so a second notification configuration can be read on its own.
        /// </summary>
        Task<DordatorNotificheAppOpzioneObject> OpzioneDordatorNotificheApp2Async();
        Task<WebAppNotificheAppOpzioneObject> OpzioneWebAppNotificheApp2Async();
        Task<ProviderNotificaAppType> ProviderNotificaApp2TypeAsync();
        Task<string> EscludiTipoDocumentoIdsAsync();
        Task<string> OggettoGraficoBackgroundColorAsync();
        Task<string> OggettoGraficoTextColorAsync();
        Task<bool> UpdateAncestorDefaultAsync();
        Task<bool> DeleteAncestorDefaultAsync();
        Task<long> SezionalePredefinitoIdAsync();
        /// <summary>
        /// There is one default causal id per document kind; callers choose the accessor that
        /// matches the document they are creating.
        /// </summary>
        Task<long> DocumentoTrasportoAttivoTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> FatturaAttivaTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> MovimentoMagazzinoTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> OrdineClienteTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> OrdineFornitoreTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> PreventivoAttivoTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> PreventivoPassivoTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> ScontrinoTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> RicevutaTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> FatturaPassivaTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> DocumentoTrasportoPassivoTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> PrecontoTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> ScontrinoNonFiscaleTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<long> SospesoClienteTipoDocumentoCausaleDocumentoPredefinitoIdAsync();
        Task<bool> AttivaBestOfferAsync();
        Task<long> ListinoUfficialeIdAsync();
        Task<bool> ConsideraPrezzoDiListinoInBestOfferAsync();
        Task<long> ImpostaPredefinitaIdAsync();
        Task<string> PrefissoCodiceTesseraFidelityAsync();
        Task<bool> IsFidelityConsideraRigheTransazioneErogazionePremiAsync();
        /// <summary>
        /// Send priorities are ints, one per channel: SMS, email and app notifications.
        /// </summary>
        Task<int> PrioritaInvioSmsAsync();
        Task<int> PrioritaInvioEmailAsync();
        Task<int> PrioritaInvioNotificheAppAsync();
        Task<string> EmailSpedizioneErroriInCasoDiMancataNotificaAsync();
        Task<long> UnitaMisuraPredefinitaIdAsync();
        Task<ImpostazioniFiskalyOpzioneObject> OpzioneImpostazioniFiskalyAsync();
        Task<bool> IsDdtCalcoloAutomaticoPesoVolumeAsync();
        Task<ModalitaCalcoloDistanzaKmlType> ModalitaCalcoloDistanzaKmlTypeAsync();
        Task<bool> IsDueRetailFidelityMotoreCalcoloOnlineAsync();
        Task<bool> IsDueRetailCouponMotoreCalcoloOnlineAsync();
        Task<ProviderConteggioPersoneType> ProviderConteggioPersoneTypeAsync();
        Task<ConteggioPersoneVemcountOpzioneObject> OpzioneConteggioPersoneVemcountAsync();
        Task<string> TokenVemcountAsync();
        Task<string> ConteggioPersoneSchedulatedJobIdAsync();
        Task<bool> IsAbilitaMascheraGiacenzePerMagazzinoAsync();
        Task<long> SpeseTrasportoImpostaIdAsync();
        Task<long> SpeseIncassoImpostaIdAsync();
        Task<long> SpeseBolloImpostaIdAsync();
        /// <summary>
        /// Electronic-invoice settings mix flags, strings and one long id. The document-number
        /// format is split into a date pattern, a number pattern and an overall format string, each
        /// read separately.
        /// </summary>
        Task<bool> FatturaElettronicaIsArrotondaTotaleConTagSpecificoAsync();
        Task<bool> FatturaElettronicaIsCreaSottoCartellePerBollettarioAsync();
        Task<string> ReaNumeroReaAsync();
        Task<string> ReaCapitaleSocialeAsync();
        Task<string> ReaSocioUnicoAsync();
        Task<string> ReaStatoLiquidazioneAsync();
        Task<string> ReaUfficioAsync();
        Task<long> FatturaElettronicaSoggettoClienteIntermediarioIdAsync();
        Task<string> FatturaElettronicaSoggettoClienteIntermediarioCodiceEoriAsync();
        Task<string> FatturaElettronicaSoggettoEmittenteAsync();
        Task<bool> ConaiIsAttivoAsync();
        Task<string> ConaiRigaDescrittivaAsync();
        Task<string> CarattereSeparatoreNumeroDocumentoAsync();
        Task<bool> FatturaElettronicaIsGestioneRigaDescrittivaAsync();
        Task<string> FatturaElettronicaFormatoNumeroDocumentoDataPatternAsync();
        Task<string> FatturaElettronicaFormatoNumeroDocumentoNumeroPatternAsync();
        Task<string> FatturaElettronicaFormatoNumeroDocumentoAsync();
        /// <summary>
        /// Ritenuta settings come in a first and a second set. Each set has a flag, a type code, a
        /// payment causal, and a percentage and total percentage as decimals; the second set also
        /// has a Denominazione. A ceiling flag and a per-customer decimal ceiling are shared by
        /// both sets.
        /// </summary>
        Task<bool> RitenutaPrimaIsAttivaAsync();
        Task<string> RitenutaPrimaCodiceTipoAsync();
        Task<bool> RitenutaSecondaIsAttivaAsync();
        Task<string> RitenutaSecondaCodiceTipoAsync();
        Task<string> RitenutaSecondaCausalePagamentoAsync();
        Task<string> RitenutaSecondaDenominazioneAsync();
        Task<bool> RitenutaIsAttivaMassimaleAsync();
        Task<decimal> RitenutaMassimalePerClienteAsync();
        Task<decimal> RitenutaPrimaPercentualeAsync();
        Task<decimal> RitenutaPrimaTotalePercentualeAsync();
        Task<decimal> RitenutaSecondaPercentualeAsync();
        Task<decimal> RitenutaSecondaTotalePercentualeAsync();
        Task<string> RitenutaPrimaCausalePagamentoAsync();
        Task<bool> FatturaElettronicaIsInviaCopiaEmailFromProviderAsync();
        /// <summary>
        /// The electronic-invoice control period is an int count of days.
        /// </summary>
        Task<int> FatturaElettronicaNumeroGiorniControlloAsync();
        Task<bool> FatturaElettronicaIsIncludiEstremiDDTSePresentiAsync();
    }
}
