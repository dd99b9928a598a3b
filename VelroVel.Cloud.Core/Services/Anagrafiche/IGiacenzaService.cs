/*
 * Declares the stock service contract for the Giacenza entity, built on the company-scoped base
 * service. Stock changes come from document detail rows. A generic method posts a single row using
 * its header's phase, warehouse and causale. Dedicated methods handle customer and supplier order
 * rows, and per-document bulk methods select rows by expression and return the rows they
 * processed. Bulk callers can reuse one causale list and one unit-conversion list across calls
 * through the optional cache parameters. Other methods read stock as entities, id-and-text tuples
 * or DTOs, look up product ids, recalculate stock and import it from CSV rows.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Giacenza;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Fattura;
using VelroVel.Cloud.Core.Entities.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Core.Entities.Documenti.OrdineCliente;
using VelroVel.Cloud.Core.Entities.Documenti.OrdineFornitore;
using VelroVel.Cloud.Core.Entities.Documenti.Preconto;
using VelroVel.Cloud.Core.Entities.Documenti.Preventivo;
using VelroVel.Cloud.Core.Entities.Documenti.Ricevuta;
using VelroVel.Cloud.Core.Entities.Documenti.Scontrino;
using VelroVel.Cloud.Core.Entities.Documenti.ScontrinoNonFiscale;
using VelroVel.Cloud.Core.Entities.Documenti.Sospeso;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using GiacenzaEntity = VelroVel.Cloud.Core.Entities.Anagrafiche.Giacenza.Giacenza;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    /// <summary>
    /// Inherits the company-scoped base service contract for Giacenza entities. The alias
    /// GiacenzaEntity names the Giacenza entity type directly, because the imported Dto namespace
    /// also ends in Giacenza.
    /// </summary>
    public interface IGiacenzaService : IBaseAziendaService<GiacenzaEntity>
    {
        /// <summary>
        /// Each of the three lookups takes a QueryObject and returns only product ids as long
        /// values, so a caller that needs the products must load them by id.
        /// </summary>
        Task<List<long>> GetProductByCodiceArticoloFornitoreAsync(QueryObject queryObject);
        Task<List<long>> GetProductByFornitoreArticoloFornitoreAsync(QueryObject queryObject);
        Task<List<long>> GetProductByBarcodeAsync(QueryObject queryObject);
        /// <summary>
        /// The caches are optional lists passed in so bulk callers avoid reloading causali and unit
        /// conversions for every row. GiacenzaOperationType defaults to Regular.
        /// </summary>
        Task InserisciGiacenzaAsync<TDettaglioDocumentoEntity>(FaseDocumento faseDocumentoTestata, long? magazzinoTestataId, long causaleDocumentoTestataId, TDettaglioDocumentoEntity entity, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null) where TDettaglioDocumentoEntity : BaseDettaglioDocumentoEntity;
        /// <summary>
        /// Reserved stock comes from customer order rows, and ordered stock from supplier order
        /// rows in the next method.
        /// </summary>
        Task InserisciOAggiornaGiacenzaImpegnataAsync(OrdineClienteDettaglio entity, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular);
        /// <summary>
        /// Mirrors the reserved-stock method for OrdineFornitoreDettaglio rows, and also defaults
        /// the operation type to Regular.
        /// </summary>
        Task InserisciOAggiornaGiacenzaOrdinataAsync(OrdineFornitoreDettaglio entity, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular);
        /// <summary>
        /// aziendeIdCsv is a comma-separated list of company ids. Null leaves the choice of
        /// companies to the implementation.
        /// </summary>
        Task RicalcolaGiacenzaAsync(string aziendeIdCsv = null);
        /// <summary>
        /// prodottiGenericiIds is optional and narrows the products considered next to the
        /// articles.
        /// </summary>
        Task<List<GiacenzaEntity>> GetGiacenzeProdottiAsync(List<long> articoliIds, List<long> prodottiGenericiIds = null);
        /// <summary>
        /// Each tuple pairs an id with its stock formatted together with its unit of measure.
        /// </summary>
        Task<List<Tuple<long, string>>> GetGiacenzeConUmStringAsync(List<long> articoliIds, List<long> prodottiIds = null);
        /// <summary>
        /// Returns GiacenzaArticoloMagazzinoUnitaMisuraDto rows for one article. articoloId is
        /// nullable, and the implementation decides what a null value selects.
        /// </summary>
        Task<List<GiacenzaArticoloMagazzinoUnitaMisuraDto>> GetGiacenzaArticoloMagazzinoAsync(long? articoloId);
        /// <summary>
        /// Differs from the method above in two ways: it returns the product-level DTO and takes an
        /// extra nullable magazzinoId. The implementation decides how null values for either id are
        /// handled.
        /// </summary>
        Task<List<GiacenzaArticoloProdottoMagazzinoUnitaMisuraDto>> GetGiacenzaArticoloProdottoMagazzinoAsync(long? articoloId, long? magazzinoId);
        /// <summary>
        /// The bulk variants select detail rows with an EF expression and return the rows they
        /// processed. isIgnoraStatoDocumento and faseDocumento override the per-document state and
        /// phase checks, and the caches play the same role as in InserisciGiacenzaAsync.
        /// </summary>
        Task<List<OrdineClienteDettaglio>> InserisciOAggiornaGiacenzaImpegnataMassivaAsync(Expression<Func<OrdineClienteDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        /// <summary>
        /// Returns OrdineFornitoreDettaglio rows, which pairs it with the single-row ordered-stock
        /// method. As in every bulk method, the where expression is typed to the document's own
        /// detail entity, which is why there is one method per document type instead of a single
        /// generic one.
        /// </summary>
        Task<List<OrdineFornitoreDettaglio>> InserisciOAggiornaGiacenzaOrdinataMassivaAsync(Expression<Func<OrdineFornitoreDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        /// <summary>
        /// MovimentoMagazzinoDettaglio rows use the InserisciGiacenza naming of the single-row
        /// posting method rather than the reserved or ordered naming, as do the remaining bulk
        /// methods.
        /// </summary>
        Task<List<MovimentoMagazzinoDettaglio>> InserisciGiacenzaMovimentoMagazzinoMassivaAsync(Expression<Func<MovimentoMagazzinoDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        /// <summary>
        /// The FatturaDettaglio through SospesoDettaglio variants share the same parameter list.
        /// Only the detail type of the where expression and of the returned list changes between
        /// them.
        /// </summary>
        Task<List<FatturaDettaglio>> InserisciGiacenzaFatturaMassivaAsync(Expression<Func<FatturaDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        Task<List<PreventivoDettaglio>> InserisciGiacenzaPreventivoMassivaAsync(Expression<Func<PreventivoDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        Task<List<ScontrinoDettaglio>> InserisciGiacenzaScontrinoMassivaAsync(Expression<Func<ScontrinoDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        Task<List<RicevutaDettaglio>> InserisciGiacenzaRicevutaMassivaAsync(Expression<Func<RicevutaDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        Task<List<PrecontoDettaglio>> InserisciGiacenzaPrecontoMassivaAsync(Expression<Func<PrecontoDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        Task<List<ScontrinoNonFiscaleDettaglio>> InserisciGiacenzaScontrinoNonFiscaleMassivaAsync(Expression<Func<ScontrinoNonFiscaleDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        /// <summary>
        /// A caller that passes only the where expression gets a Regular operation, null caches,
        /// isIgnoraStatoDocumento set to false and a null faseDocumento, so no override of state or
        /// phase is requested.
        /// </summary>
        Task<List<SospesoDettaglio>> InserisciGiacenzaSospesoMassivaAsync(Expression<Func<SospesoDettaglio, bool>> where, GiacenzaOperationType giacenzaOperationType = GiacenzaOperationType.Regular, List<CausaleDocumentoDettaglio> causaleDocumentoDettagliCache = null, List<UnitaMisuraConversione> unitaMisuraConversioniCache = null, bool isIgnoraStatoDocumento = false, FaseDocumento faseDocumento = null);
        /// <summary>
        /// Results are collected into a response object rather than thrown.
        /// </summary>
        Task<GiacenzaCsvResponseObject> BulkImportGiacenzaCsvAsync(List<GiacenzaCsvImportObject> giacenzeCsvImportObject);
    }
}
