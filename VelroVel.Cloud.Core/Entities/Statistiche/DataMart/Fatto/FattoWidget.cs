/*
 * Fact row with no navigation properties at all. It holds raw source ids, a DataGiornoCompetenza
 * and an esercizio from/to pair as strings. Its measures are decimal counters and ivato amounts
 * for each kind of document and for coperti.
 */
using System;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Fatto
{
    public class FattoWidget : BaseFattoDataMart
    {
        /// <summary>
        /// Plain ids, not DimensioneXxx keys, so these values are not linked to any dimension row.
        /// </summary>
        public long? AziendaId { get; set; }
        public long? TipoDocumentoCausaleDocumentoId { get; set; }
        public long? CassaId { get; set; }
        public long? PosizioneSalaId { get; set; }
        public long? CategoriaId { get; set; }
        public long? UnitaMisuraId { get; set; }
        public decimal Quantita { get; set; }
        public string OrarioEsercizioDa { get; set; }
        public string OrarioEsercizioA { get; set; }
        public DateTime? DataGiornoCompetenza { get; set; }
        public decimal VendutoGiornoIvato { get; set; }
        /// <summary>
        /// Counts are decimal, not integer, and each document kind (scontrini, fatture, preconti,
        /// ricevute, non-fiscal scontrini) has its own Numero and Battute pair.
        /// </summary>
        public decimal NumeroScontrini { get; set; }
        public decimal BattuteScontrino { get; set; }
        public decimal NumeroCopertiGiornaliero { get; set; }
        public decimal VendutoCopertiGiornalieroIvato { get; set; }
        public decimal NumeroCopertiAPagamentoGiornaliero { get; set; }
        public decimal VendutoCopertiAPagamentoGiornalieroIvato { get; set; }
        public decimal NumeroFatture { get; set; }
        public decimal BattuteFatture { get; set; }
        public decimal NumeroPreconti { get; set; }
        public decimal BattutePreconti { get; set; }
        public decimal NumeroRicevute { get; set; }
        public decimal BattuteRicevute { get; set; }
        public decimal NumeroScontriniNonFiscali { get; set; }
        public decimal BattuteScontriniNonFiscali { get; set; }
        public decimal NumeroCopertiAsporto { get; set; }
        /// <summary>
        /// Non-nullable, so a row that never sets it reads false.
        /// </summary>
        public bool IsFidelity { get; set; }
    }
}
