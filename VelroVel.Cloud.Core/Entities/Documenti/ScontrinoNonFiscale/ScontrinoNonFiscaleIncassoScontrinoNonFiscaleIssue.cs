/*
 * Defines the non-fiscal receipt with the same shape as Ricevuta. The header has a mini-order
 * link, a takeaway flag, a tag and four child collections started empty. Rows, payments,
 * collections, charges and tax breakdown point back through ScontrinoNonFiscaleId, and a join
 * class links a payment to a collection. Unlike ScontrinoDettaglio, the rows add nothing beyond
 * that key.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Documenti.ScontrinoNonFiscale
{
    /// <summary>
    /// Both keys are required, so each join row connects exactly one payment and one collection.
    /// </summary>
    public class ScontrinoNonFiscalePagamentoScontrinoNonFiscaleIncasso : BaseAziendaEntity
    {
        public virtual ScontrinoNonFiscalePagamento ScontrinoNonFiscalePagamento { get; set; }
        public long ScontrinoNonFiscalePagamentoId { get; set; }

        public virtual ScontrinoNonFiscaleIncasso ScontrinoNonFiscaleIncasso { get; set; }
        public long ScontrinoNonFiscaleIncassoId { get; set; }
    }

    public class ScontrinoNonFiscale : BaseTestataDocumentoEntity
    {
        /// <summary>
        /// Starting each collection as an empty HashSet lets a new receipt take rows, payments,
        /// charges and collections at once. Replacing a collection through its setter drops that
        /// guarantee.
        /// </summary>
        public ScontrinoNonFiscale()
        {
            this.ScontrinoNonFiscaleDettagli = new HashSet<ScontrinoNonFiscaleDettaglio>();
            this.ScontrinoNonFiscalePagamenti = new HashSet<ScontrinoNonFiscalePagamento>();
            this.ScontrinoNonFiscaleSpese = new HashSet<ScontrinoNonFiscaleSpesa>();
            this.ScontrinoNonFiscaleIncasso = new HashSet<ScontrinoNonFiscaleIncasso>();
        }
        public virtual MiniComanda.MiniComanda MiniComanda { get; set; }
        public long? MiniComandaId { get; set; }
        public bool IsAsporto { get; set; }
        public string TagUtm { get; set; }
        public virtual ICollection<ScontrinoNonFiscaleDettaglio> ScontrinoNonFiscaleDettagli { get; set; }
        public virtual ICollection<ScontrinoNonFiscalePagamento> ScontrinoNonFiscalePagamenti { get; set; }
        public virtual ICollection<ScontrinoNonFiscaleSpesa> ScontrinoNonFiscaleSpese { get; set; }
        public virtual ICollection<ScontrinoNonFiscaleIncasso> ScontrinoNonFiscaleIncasso { get; set; }
    }
    public class ScontrinoNonFiscaleDettaglio : BaseDettaglioDocumentoEntity
    {
        public virtual ScontrinoNonFiscale ScontrinoNonFiscale { get; set; }
        public long ScontrinoNonFiscaleId { get; set; }
    }
    public class ScontrinoNonFiscaleIncasso : BaseIncassoDocumentoEntity
    {
        public virtual ScontrinoNonFiscale ScontrinoNonFiscale { get; set; }
        public long ScontrinoNonFiscaleId { get; set; }
    }
    public class ScontrinoNonFiscalePagamento : BasePagamentoDocumentoEntity
    {
        public virtual ScontrinoNonFiscale ScontrinoNonFiscale { get; set; }
        public long ScontrinoNonFiscaleId { get; set; }
    }
    /// <summary>
    /// This tax-breakdown class links to its header by key only; ScontrinoNonFiscale has no
    /// collection for it.
    /// </summary>
    public class ScontrinoNonFiscaleCastellettoImposta : BaseCastellettoImpostaDocumentoEntity
    {
        public virtual ScontrinoNonFiscale ScontrinoNonFiscale { get; set; }
        public long ScontrinoNonFiscaleId { get; set; }
    }
    public class ScontrinoNonFiscaleSpesa : BaseSpesaDocumentoEntity
    {
        public virtual ScontrinoNonFiscale ScontrinoNonFiscale { get; set; }
        public long ScontrinoNonFiscaleId { get; set; }
    }
}
