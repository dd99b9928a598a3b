/*
 * Maps each causal-and-warehouse bollettario row to the cloud link between a document-type causal,
 * a warehouse and a sezionale. It is keyed by ID, and the cloud ids come from tabCausali,
 * tabMagazzini and tabBollettari.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.TipoDocumentoCausaleDocumentoMagazzinoSezionale;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Il bollettario di ogni causale per magazzino (tabBollettarioMagazzinoCausale). L'IdCloud di tabCausali è quello del tipo documento-causale.
    /// </summary>
    public class TabBollettarioMagazzinoCausalePortingService : BaseUploadPortingService<TipoDocumentoCausaleDocumentoMagazzinoSezionaleDtoSave, TipoDocumentoCausaleDocumentoMagazzinoSezionaleDtoSave, TipoDocumentoCausaleDocumentoMagazzinoSezionaleDto>
    {
        public TabBollettarioMagazzinoCausalePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabBollettarioMagazzinoCausale";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Each lookup falls back to 0 through ISNULL when the referenced row is missing or has no
        /// IdCloud. Bollettari are matched by their code text, while causals and warehouses are
        /// matched by numeric id.
        /// </summary>
        protected override string ColonneDto => "ISNULL((SELECT IdCloud FROM tabCausali WHERE IdCausale = t.IdCausale), 0) AS TipoDocumentoCausaleDocumentoId, ISNULL((SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.IdMagazzino), 0) AS MagazzinoId, ISNULL((SELECT IdCloud FROM tabBollettari WHERE Bollettario = t.Bollettario), 0) AS SezionaleId";
    }
}
