/*
 * Extends IBaseAziendaService for Listino with four groups of operations: the default listino and
 * its sale prices, adding and initializing prices and maximum prices, the usable portion and
 * format ids, and three sale-price calculations.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IListinoService : IBaseAziendaService<Listino>
    {
        Task<Listino> GetListinoPredefinitoAsync();
        /// <summary>
        /// prodottiGenericiIds and listinoId default to null, so a caller can pass article ids
        /// alone.
        /// </summary>
        Task<List<ListinoDettaglio>> GetPrezziVenditaArticoliListinoPredefinitoAsync(List<long> articoliIds, List<long> prodottiGenericiIds = null, long? listinoId = null);
        /// <summary>
        /// isAbilitaUpdate defaults to true here and in AddPrezziAsync.
        /// </summary>
        Task<bool> AddPrezziMassimiAsync(List<AddPrezzoMassimoObject> addPrezzoMassimoObjects, bool isAbilitaUpdate = true);
        Task<bool> InizializzaPrezziMassimiAsync(long categoriaId, decimal prezzoMassimoUnitarioSenzaScontoConImposta);
        Task<bool> AddPrezziAsync(List<AddPrezzoObject> addPrezzoObjects, bool isAbilitaUpdate = true);
        /// <summary>
        /// This overload and the next both take an article id: one takes a single price object, the
        /// other a list of format, portion and variant prices.
        /// </summary>
        Task<bool> InizializzaPrezziAsync(long articoloId, AddListinoDettaglioPrezzoObject addListinoDettaglioPrezzoObject);
        Task<bool> InizializzaPrezziAsync(long articoloId, List<AddListinoDettaglioPrezzoFormatoPorzioneVarianteObject> addListinoDettaglioPrezzoFormatoPorzioneVarianteObjects);
        Task<bool> InizializzaPrezziMassimiAsync(long categoriaId, List<AddListinoDettaglioPrezzoFormatoPorzioneVarianteObject> addListinoDettaglioPrezzoFormatoPorzioneVarianteObjects);
        /// <summary>
        /// categoriaId is nullable; each Tuple holds a pair of long ids.
        /// </summary>
        Task<List<Tuple<long, long>>> GetPorzioniFormatiUtilizzabiliIdsAsync(long? categoriaId);
        /// <summary>
        /// Sale price is computed in three ways: from rules, from document conditions, or through a
        /// barcode projection with its own result type.
        /// </summary>
        Task<PrezzoVenditaCalcolatoObject> CalcolaPrezzoVenditaDaRegoleAsync(CalcolaPrezzoVenditaObject calcolaPrezzoVenditaObject);
        Task<PrezzoVenditaCalcolatoObject> CalcolaPrezzoVenditaDaCondizioniDocumentoAsync(CalcolaPrezzoVenditaCondizioniDocumentoObject calcolaPrezzoVenditaCondizioniDocumentoObject);
        Task<CalcolaPrezzoVenditaByBarcodeProjectionObject> CalcolaPrezzoVenditaByBarcodeProjectionAsync(CalcolaPrezzoVenditaByBarcodeObject calcolaPrezzoVenditaByBarcodeObject);
    }
}
