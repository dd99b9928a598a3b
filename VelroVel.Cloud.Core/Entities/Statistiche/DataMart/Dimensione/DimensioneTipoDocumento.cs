/*
 * TipoDocumento dimension row made only of three nullable source keys, with no Codice or
 * Descrizione text.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneTipoDocumento : BaseDimensioneDataMart
    {
        public long? TipoDocumentoId { get; set; }
        public long? CausaleDocumentoId { get; set; }
        public long? TipoDocumentoCausaleDocumentiId { get; set; }
    }
}
