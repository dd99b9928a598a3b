/*
 * Flat record mixing document-level fields (Piattaforma, NumeroDocumento, DataDocumento, causale
 * and Sezionale ids, Note, EmailCliente) with line-level fields (CodiceArticolo, Quantita, price,
 * discounts, NotaDiRiga, CodiceBuono).
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class ScontrinoCsvObject
    {
        public string Piattaforma { get; set; }
        public string NumeroDocumento { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime DataDocumento { get; set; }
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public long SezionaleId { get; set; }
        public string Note { get; set; }
        public string EmailCliente { get; set; }
        public string CodiceArticolo { get; set; }
        /// <summary>
        /// UnitaMisuraId and ImpostaId are nullable; ValutaId, SezionaleId and the causale id are
        /// not, so they read 0 when unset.
        /// </summary>
        public long? UnitaMisuraId { get; set; }
        public decimal Quantita { get; set; }
        public long? ImpostaId { get; set; }
        public long ValutaId { get; set; }
        public decimal ImponibileUnitario { get; set; }
        /// <summary>
        /// Four optional discounts; each stays null when absent, which is distinct from an explicit
        /// zero.
        /// </summary>
        public decimal? Sconto1 { get; set; }
        public decimal? Sconto2 { get; set; }
        public decimal? Sconto3 { get; set; }
        public decimal? Sconto4 { get; set; }
        public string NotaDiRiga { get; set; }
        public string CodiceBuono { get; set; }
    }
}
