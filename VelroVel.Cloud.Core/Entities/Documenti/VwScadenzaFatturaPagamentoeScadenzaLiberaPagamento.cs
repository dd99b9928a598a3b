/*
 * Read model for a combined list of payment deadlines, built on the shared payment-document base
 * so that both kinds of deadline appear with the same entity shape.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Fattura;
using VelroVel.Cloud.Core.Entities.Pagamenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    /// <summary>
    /// View joining invoice deadlines with free deadlines; the invoice columns are null for free
    /// ones.
    /// </summary>
    public class VwScadenzaFatturaPagamentoeScadenzaLiberaPagamento : BasePagamentoDocumentoEntity
    {
        public virtual Soggetto Soggetto { get; set; }
        public Nullable<long> SoggettoId { get; set; }
        /// <summary>
        /// Document date, number and type repeat the fields of ScadenzaLiberaPagamento, so free
        /// deadlines map here under the same names.
        /// </summary>
        public Nullable<DateTime> DataOraDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public string IdentificativoTipologiaDocumento { get; set; }

        //fattura
        public virtual Fattura.Fattura Fattura { get; set; }
        /// <summary>
        /// Check this key before following the Fattura navigation, since it is nullable.
        /// </summary>
        public Nullable<long> FatturaId { get; set; }

        public virtual Fattura.FatturaPagamento FatturaPagamento { get; set; }
        public Nullable<long> FatturaPagamentoId { get; set; }
    }
}
