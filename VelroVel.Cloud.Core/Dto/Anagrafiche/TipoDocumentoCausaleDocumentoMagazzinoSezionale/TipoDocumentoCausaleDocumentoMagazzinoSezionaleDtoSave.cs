/*
 * Save-side link shape built on a plain entity base rather than a code-and-description one. Its
 * three non-nullable Ids default to 0 when unset.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.TipoDocumentoCausaleDocumentoMagazzinoSezionale
{
    public class TipoDocumentoCausaleDocumentoMagazzinoSezionaleDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseEntityDtoSave
    {
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public long MagazzinoId { get; set; }
        public long SezionaleId { get; set; }
        
        public TipoDocumentoCausaleDocumentoMagazzinoSezionaleDtoSave()
        {
        }
    }
}
