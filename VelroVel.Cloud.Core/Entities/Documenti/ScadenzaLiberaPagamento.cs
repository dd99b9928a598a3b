/*
 * Extends BasePagamentoDocumentoEntity with an optional Soggetto and its own document identity: a
 * nullable date and time, a string number and a string tipologia identifier. None of these is tied
 * to a stored document by an id.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using VelroVel.Cloud.Core.Entities.Pagamenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class ScadenzaLiberaPagamento : BasePagamentoDocumentoEntity
    {
        public virtual Soggetto Soggetto { get; set; }
        public Nullable<long> SoggettoId { get; set; }
        public Nullable<DateTime> DataOraDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public string IdentificativoTipologiaDocumento { get; set; }
    }
}
