/*
 * Cassa dimension row with a nullable CassaId and Codice and Descrizione text kept beside it.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneCassa : BaseDimensioneDataMart
    {
        public long? CassaId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
