/*
 * CausaleRigaDocumento dimension row with a nullable CausaleRigaDocumentoId and Codice and
 * Descrizione text kept beside it.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneCausaleRigaDocumento : BaseDimensioneDataMart
    {
        public long? CausaleRigaDocumentoId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
