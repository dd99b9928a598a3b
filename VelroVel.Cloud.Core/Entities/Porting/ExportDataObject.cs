/*
 * Gathers a configuration export into one object. Each property holds a list of a single entity
 * type, grouped by area: queries and statistics, notifications, document types and phases,
 * registries, permissions, causals and their properties, licences and grids, product variants,
 * fidelity types and extra data. The object also carries the unlisted entity names and routes as
 * text and one zip of report images as bytes.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Anagrafiche.Opzione;
using VelroVel.Cloud.Core.Entities.Documenti;
using VelroVel.Cloud.Core.Entities.DatoUlteriore;
using VelroVel.Cloud.Core.Entities.Fidelity;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Entities.Notifiche;
using VelroVel.Cloud.Core.Entities.Statistiche;
using VelroVel.Cloud.Core.Entities.Statistiche.Query;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Porting
{
    /// <summary>
    /// There is no constructor or initialiser, so on a new instance every list and ReportZipBytes
    /// is null until assigned. Code reading an import must check each one before iterating.
    /// </summary>
    public class ExportDataObject
    {
        /// <summary>
        /// Questa collection contiene la stringa testuale e quindi non lo scopro del nome e del namespace. Per fare l'import faccio il reverse e si trova la tipologia
        /// </summary>
        public List<string> EntitaNonCensite { get; set; }
        public List<string> RotteNonCensite { get; set; }

        #region Statistiche
        /// <summary>
        /// Query and its four child lists are separate flat lists, not nested under each Query, so
        /// this object does not itself group children under their parent.
        /// </summary>
        public List<Query> Query { get; set; }
        public List<QueryParametro> QueryParametro { get; set; }
        public List<QueryColonna> QueryColonna { get; set; }
        public List<QueryParametroFiltro> QueryParametroFiltro { get; set; }
        public List<QueryParametroFiltroValidatore> QueryParametroFiltroValidatore { get; set; }

        /// <summary>
        /// StatisticaAssociazione is declared further down, outside any region, and is another
        /// independent list.
        /// </summary>
        public List<Statistica> Statistica { get; set; }
        public List<StatisticaQuery> StatisticaQuery { get; set; }
        #endregion

        #region Notifiche
        public List<GruppoNotifica> GruppoNotifica { get; set; }
        public List<GruppoNotificaDettaglio> GruppoNotificaDettaglio { get; set; }
        #endregion

        #region Documenti
        /// <summary>
        /// FaseDocumento and FaseDocumentoTipoDocumento further down are separate lists outside
        /// this region.
        /// </summary>
        public List<TipoDocumento> TipoDocumento { get; set; }
        public List<TipoDocumentoCausaleDocumento> TipoDocumentoCausaleDocumento { get; set; }
        #endregion

        #region Anagrafiche

        /// <summary>
        /// Valuta is the same entity type that ModalitaIncasso references through ValutaId.
        /// </summary>
        public List<Lingua> Lingua { get; set; }
        public List<Entita> Entita { get; set; }
        public List<UnitaMisuraTipo> UnitaMisuraTipo { get; set; }
        public List<UnitaMisura> UnitaMisura { get; set; }
        public List<Imposta> Imposta { get; set; }
        public List<Valuta> Valuta { get; set; }
        #endregion

        #region Abilitazioni
        public List<GruppoAbilitativo> GruppoAbilitativo { get; set; }
        public List<GruppoAbilitativoDettaglio> GruppoAbilitativoDettaglio { get; set; }
        public List<Menu> Menu { get; set; }
        #endregion

        #region Causali
        public List<CausaleDocumento> CausaleDocumento { get; set; }
        public List<CausaleDocumentoDettaglio> CausaleDocumentoDettaglio { get; set; }
        public List<CausaleDocumentoValidatore> CausaleDocumentoValidatore { get; set; }
        public List<CausaleRigaDocumento> CausaleRigaDocumento { get; set; }
        public List<CausaleRigaDocumentoDettaglio> CausaleRigaDocumentoDettaglio { get; set; }
        #endregion

        #region Proprietà
        public List<ProprietaCausaleDocumento> ProprietaCausaleDocumento { get; set; }
        public List<ProprietaCausaleDocumentoDettaglio> ProprietaCausaleDocumentoDettaglio { get; set; }
        public List<ProprietaCausaleDocumentoTemplateDocumento> ProprietaCausaleDocumentoTemplateDocumento { get; set; }
        public List<ProprietaCausaleRigaDocumento> ProprietaCausaleRigaDocumento { get; set; }
        public List<ProprietaCausaleRigaDocumentoDettaglio> ProprietaCausaleRigaDocumentoDettaglio { get; set; }
        public List<ProprietaCausaleRigaDocumentoTemplateDocumento> ProprietaCausaleRigaDocumentoTemplateDocumento { get; set; }
        public List<Opzione> Opzione { get; set; }
        #endregion

        #region Licenze
        public List<TipoSoftware> TipoSoftware { get; set; }
        public List<ModuloCommerciale> ModuloCommerciale { get; set; }
        public List<SottomoduloCommerciale> SottomoduloCommerciale { get; set; }

        public List<ModuloTecnico> ModuloTecnico { get; set; }
        public List<ModuloTecnicoComponente> ModuloTecnicoComponente { get; set; }
        public List<Componente> Componente { get; set; }

        public List<Griglia> Griglia { get; set; }
        public List<GrigliaComponente> GrigliaComponente { get; set; }
        public List<GrigliaColonna> GrigliaColonna { get; set; }
        public List<GrigliaColonnaComponente> GrigliaColonnaComponente { get; set; }
        #endregion

        public List<Posizione> Posizione { get; set; }
        public List<CategoriaStatistica> CategoriaStatistica { get; set; }

        #region PortaliBandi
        /// <summary>
        /// From here most property names are plural, unlike the singular names above. Code that
        /// reads lists by property name must use each exact spelling.
        /// </summary>
        public List<UnitaMisuraConversione> UnitaMisuraConversioni { get; set; }
        public List<CuraTrasporto> CuraTrasporti { get; set; }
        #endregion

        #region VarianteProdotto
        public List<VarianteProdottoGruppo> VarianteProdottoGruppi { get; set; }
        public List<VarianteProdotto> VarianteProdotti { get; set; }
        public List<VarianteProdottoLivello> VarianteProdottoLivelli { get; set; }
        #endregion

        /// <summary>
        /// This is the entity type that ModalitaIncasso reaches through
        /// FatturaElettronicaModalitaPagamentoId.
        /// </summary>
        public List<FatturaElettronicaModalitaPagamento> FatturaElettronicaModalitaPagamenti { get; set; }

        public List<GrigliaForm> GriglieForm { get; set; }
        public List<FidelityTipoTransazione> FidelitiesTipoTransazioni { get; set; }

        public List<Anagrafiche.Articolo> Articoli { get; set; }
        public List<Anagrafiche.Prodotto> Prodotti { get; set; }

        public List<Placeholder> Placeholders { get; set; }

        /// <summary>
        /// Tutti gli allegati delle statistiche (allegati delle query e parametri delle query)
        /// </summary>
        public List<Anagrafiche.Allegato> AllegatiStatistiche { get; set; }

        /// <summary>
        /// Bytes di tutte le immagini utilizzate all'interno dei report
        /// </summary>
        public byte[] ReportZipBytes { get; set; }

        public List<StatisticaAssociazione> StatisticaAssociazione { get; set; }

        /// <summary>
        /// This name is singular, unlike FidelitiesTipoTransazioni above.
        /// </summary>
        public List<FidelityTipoMontante> FidelityTipoMontante { get; set; }

        public List<FaseDocumento> FaseDocumento { get; set; }
        public List<FaseDocumentoTipoDocumento> FaseDocumentoTipoDocumento { get; set; }

        #region DATIULTERIORI

        /// <summary>
        /// The type is written DatoUlteriore.DatoUlteriore because, inside the
        /// VelroVel.Cloud.Core.Entities.Porting namespace, the bare name DatoUlteriore resolves
        /// first to the namespace VelroVel.Cloud.Core.Entities.DatoUlteriore rather than to the
        /// class.
        /// </summary>
        public List<DatoUlteriore.DatoUlteriore> DatoUlteriore { get; set; }
        public List<DatoUlterioreGruppo> DatoUlterioreGruppo { get; set; }
        public List<DatoUlterioreValorePredefinito> DatoUlterioreValorePredefinito { get; set; }
        #endregion
    }
}
