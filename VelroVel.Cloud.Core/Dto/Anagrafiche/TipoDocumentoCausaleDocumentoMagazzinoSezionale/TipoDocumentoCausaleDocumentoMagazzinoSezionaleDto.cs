/*
 * Read-side link record joining a TipoDocumentoCausaleDocumento, a Magazzino and a Sezionale
 * through three non-nullable Ids. Each Id comes with a description string for display.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.TipoDocumentoCausaleDocumentoMagazzinoSezionale
{
    public class TipoDocumentoCausaleDocumentoMagazzinoSezionaleDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string TipoDocumentoCausaleDocumentoDescrizione { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string SezionaleDescrizione { get; set; }
        public string TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }
        /// <summary>
        /// All three Ids are plain longs, so an unassigned instance reports 0 for each rather than
        /// null.
        /// </summary>
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public long MagazzinoId { get; set; }
        public long SezionaleId { get; set; }
		
        public TipoDocumentoCausaleDocumentoMagazzinoSezionaleDto()
        {
        }
    }
}
