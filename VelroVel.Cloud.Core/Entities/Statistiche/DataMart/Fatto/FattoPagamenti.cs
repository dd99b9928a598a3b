/*
 * Pagamenti fact row that links the Azienda, Tempo, Pagamento and TipoDocumento dimensions. Each
 * link is a virtual navigation property plus a nullable key. Its measures are ImportoIncassato,
 * Numero and a Tipo string.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Fatto
{
    public class FattoPagamenti : BaseFattoDataMart
    {
        public virtual DimensioneAzienda DimensioneAzienda { get; set; }
        public long? DimensioneAziendaId { get; set; }

        public virtual DimensioneTempo DimensioneTempo { get; set; }
        public long? DimensioneTempoId { get; set; }

        public virtual DimensionePagamento DimensionePagamento { get; set; }
        public long? DimensionePagamentoId { get; set; }

        public virtual DimensioneTipoDocumento DimensioneTipoDocumento { get; set; }
        public long? DimensioneTipoDocumentoId { get; set; }

        public decimal? ImportoIncassato { get; set; }
        /// <summary>
        /// Declared decimal and nullable, unlike NumeroDocumenti on the vendita facts, which is a
        /// non-nullable long.
        /// </summary>
        public decimal? Numero { get; set; }
        public string Tipo { get; set; }
    }
}
