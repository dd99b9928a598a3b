/*
 * Pagamento dimension row with a nullable PagamentoId and Codice and Descrizione text kept beside
 * it.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensionePagamento : BaseDimensioneDataMart
    {
        public long? PagamentoId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
