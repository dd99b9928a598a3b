/*
 * Joins one TipoDocumentoCausaleDocumento to one Magazzino and one Sezionale. All three keys are
 * non-nullable longs, so every row names all three.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class TipoDocumentoCausaleDocumentoMagazzinoSezionale : BaseAziendaEntity
    {
        public virtual TipoDocumentoCausaleDocumento TipoDocumentoCausaleDocumento { get; set; }
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public virtual Magazzino Magazzino { get; set; }
        public long MagazzinoId { get; set; }
        public virtual Sezionale Sezionale { get; set; }
        public long SezionaleId { get; set; }
    }
}
