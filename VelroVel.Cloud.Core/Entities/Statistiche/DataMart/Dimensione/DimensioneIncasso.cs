/*
 * Incasso dimension row keyed by a nullable PagamentoId with its description; unlike
 * DimensionePagamento it has no Codice.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneIncasso : BaseDimensioneDataMart
    {
        public long? PagamentoId { get; set; }
        public string PagamentoDescrizione { get; set; }
    }
}
