/*
 * Gathers the parsed configuration, run flags, change-tracking versions, bulk-download lists and
 * lookup lists from the cloud and from DUE into one mutable object, grouped by region. Each member
 * is a public get/set property with no logic. Only MenuPagineTestateIds and the two
 * change-tracking dictionaries start non-null. Every other list or object is null until something
 * assigns it, so readers must expect null.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Abilitazione.Entita;
using VelroVel.Cloud.Core.Dto.Abilitazione.GruppoAbilitativo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Cassa;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CuraTrasporto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.FaseDocumento;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Lingua;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Listino;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Reparto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisura;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleRigaDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumentoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumentoCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoTransazione;
using VelroVel.Cloud.Core.Dto.Pagamenti.ModalitaIncasso;
using VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.Config.MainConfig;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.ORM;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// Il contesto di un'esecuzione: la configurazione, lo stato del change tracking e le cache lette dal cloud e dal
    /// database DUE. L'inizializzazione lo crea e lo passa a ogni servizio.
    /// </summary>
    public class OptionManagerIdentifier
    {
        #region Configurazione
        public RootConfig Config { get; set; }
        public TableConfig TableConfig { get; set; }
        public QueryConfig QueryConfig { get; set; }
        public ValidazioneConfig ValidazioneConfig { get; set; }
        public string DTOConnTok { get; set; }
        #endregion

        #region Stato
        /// <summary>
        /// IsUpload and IsUploadDocumenti are independent flags, and nothing here keeps them
        /// consistent with each other or with CtThreadType.
        /// </summary>
        public bool IsUpload { get; set; }
        public bool IsUploadDocumenti { get; set; }
        public int? IdUtente { get; set; }
        public CtThreadType CtThreadType { get; set; }
        public bool IsRistorazioneDb { get; set; }
        public bool IsNuovaGestioneVariazioni { get; set; }
        public bool IsAttivoRibaltatorePagineEasyPos { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can call Add without creating it first. Replacing it
        /// through the setter drops the previous contents.
        /// </summary>
        public List<int> MenuPagineTestateIds { get; set; } = new List<int>();
        public BootstrapResponse BootstrapResponse { get; set; }
        public CloudPortingActionResponse CloudPortingActionResponse { get; set; }
        public GruppoAbilitativoDto GruppoAbilitativoDto { get; set; }
        public List<PathRisalitaAziendaObject> AziendeRisalita { get; set; }
        public List<InformationSchemaColumnObject> InformationSchemaColumnObjects { get; set; }
        #endregion

        #region Change tracking
        /// <summary>
        /// Nullable, so a version that has not been assigned reads as null rather than 0.
        /// </summary>
        public long? ChangeTrackingCurrentVersion { get; set; }
        /// <summary>
        /// Both dictionaries start empty. The indexer throws KeyNotFoundException for an absent
        /// key, while a present key may still hold null, so TryGetValue followed by a null check
        /// covers both cases.
        /// </summary>
        public Dictionary<string, long?> ChangeTrackingUploadEntitaLastProcessedVersions { get; set; } = new Dictionary<string, long?>();
        public Dictionary<string, long?> ChangeTrackingDownloadEntitaLastProcessedVersions { get; set; } = new Dictionary<string, long?>();
        #endregion

        #region Download massivo
        /// <summary>
        /// Null until assigned, like every list in this region and in the two regions below.
        /// </summary>
        public List<EntityNotFoundObject> EntitiesNotFoundObjects { get; set; }
        public List<AggiornaChiaveRaccordoObject> AggiornaChiaveRaccordoObjects { get; set; }
        public List<ArticoloDto> ArticoloDtos { get; set; }
        public List<CategoriaDto> CategoriaDtos { get; set; }
        public List<RepartoDto> RepartoDtos { get; set; }
        /// <summary>
        /// Has the same element type as VariantiProdottoDtoRistorazione further down, but it is a
        /// separate list, so filling one leaves the other unchanged.
        /// </summary>
        public List<VarianteProdottoDto> VarianteProdottoDtos { get; set; }
        public List<UnitaMisuraConversioneDto> UnitaMisuraConversioneDtos { get; set; }
        #endregion

        #region Cache cloud
        public List<TipoDocumentoDto> TipiDocumentiDto { get; set; }
        public List<CausaleDocumentoDto> CausaliDocumentiDto { get; set; }
        public List<TipoDocumentoCausaleDocumentoDto> TipiDocumentiCausaliDocumentiDto { get; set; }
        public List<PosizioneDto> PosizioniDto { get; set; }
        public List<ProprietaCausaleDocumentoDto> ProprietaCausaliDocumentiDto { get; set; }
        public List<ProprietaCausaleDocumentoDettaglioDto> ProprietaCausaliDocumentiDettagliDto { get; set; }
        public List<ModalitaIncassoDto> ModalitaIncassiDto { get; set; }
        public List<LinguaDto> LingueDto { get; set; }
        public List<CausaleRigaDocumentoDto> CausaliRigheDocumentiDto { get; set; }
        /// <summary>
        /// A single DTO rather than a list, and null until assigned.
        /// </summary>
        public ProdottoDto MenuPrezzoFissoProdottoDto { get; set; }
        public List<EntitaDto> EntitaDto { get; set; }
        public List<CuraTrasportoDto> CuraTrasportoDto { get; set; }
        public List<UnitaMisuraDto> UnitaMisuraDto { get; set; }
        public List<ValutaDto> ValuteDto { get; set; }
        /// <summary>
        /// ValuteDto and ValuteAllDto hold the same DTO type in two separate lists, and nothing
        /// here derives one from the other.
        /// </summary>
        public List<ValutaDto> ValuteAllDto { get; set; }
        public List<FidelityTipoTransazioneDto> FidelityTipoTransazioneDto { get; set; }
        public List<VarianteProdottoDto> VariantiProdottoDtoRistorazione { get; set; }
        public List<ListinoDto> ListiniDtoRistorazione { get; set; }
        public FaseDocumentoDto FaseDocumentoConfermatoDto { get; set; }
        /// <summary>
        /// Stored as text, while ValutaAziendaleZefiroId is a nullable long. The two are set
        /// independently, and nothing here checks that they agree.
        /// </summary>
        public string ZefiroOpzioneValutaCodiceDefault { get; set; }
        public long? ValutaAziendaleZefiroId { get; set; }
        public List<CassaDtoSave> CasseDtoSave { get; set; }
        #endregion

        #region Cache DUE
        /// <summary>
        /// The DUE-side value is plain text, unlike the nullable id kept on the cloud side above.
        /// </summary>
        public string ValutaAziendaleDue { get; set; }
        public List<tabCausali> TabCausaliDue { get; set; }
        public List<tabMagazzini> TabMagazziniDue { get; set; }
        public List<tabValute> TabValuteDue { get; set; }
        /// <summary>
        /// A snapshot of tabImpostazioni rows. Option&lt;T&gt;.OptionValue queries the table
        /// directly on each read, and SetDbValue writes to it without touching this list, so after
        /// a write the list can be stale.
        /// </summary>
        public List<tabImpostazioni> TabImpostazioniDue { get; set; }
        public List<ModalitaIncasso> ModalitaIncassoDue { get; set; }
        #endregion
    }
}
