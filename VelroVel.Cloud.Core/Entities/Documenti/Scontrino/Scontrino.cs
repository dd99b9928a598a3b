/*
 * Defines the fiscal receipt and its parts. Scontrino has the same mini-order, takeaway and tag
 * fields as Ricevuta, plus nullable Rt number, closure, date and serial. Its rows, payments,
 * charges and collections point back through ScontrinoId, and ScontrinoPagamentoScontrinoIncasso
 * joins payments to collections. ScontrinoRt stores a Guid, serial, XML text and PDF bytes against
 * an optional ScontrinoId.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Documenti.Scontrino
{
    public class ScontrinoPagamentoScontrinoIncasso : BaseAziendaEntity
    {
        public virtual ScontrinoPagamento ScontrinoPagamento { get; set; }
        public long ScontrinoPagamentoId { get; set; }

        public virtual ScontrinoIncasso ScontrinoIncasso { get; set; }
        public long ScontrinoIncassoId { get; set; }
    }
    /// <summary>
    /// ScontrinoRt derives from BaseEntity, not BaseAziendaEntity like the other classes here. Its
    /// ScontrinoId is nullable, so a record can exist without a receipt.
    /// </summary>
    public class ScontrinoRt : BaseEntity
    {
        public virtual Scontrino Scontrino { get; set; }
        public long? ScontrinoId { get; set; }

        public string Guid { get; set; }
        public string MatricolaFiscaleRt { get; set; }
        public string ScontrinoRtXml { get; set; }
        /// <summary>
        /// The PDF is a byte array held on the entity itself, so loading a ScontrinoRt loads the
        /// whole document with it.
        /// </summary>
        public byte[] ScontrinoRtPdf { get; set; }
    }
    public class ScontrinoIncasso : BaseIncassoDocumentoEntity
    {
        public virtual Scontrino Scontrino { get; set; }
        public long ScontrinoId { get; set; }
    }
    /// <summary>
    /// Like RicevutaCastellettoImposta, this class has no collection on its header and is reached
    /// through ScontrinoId.
    /// </summary>
    public class ScontrinoCastellettoImposta : BaseCastellettoImpostaDocumentoEntity
    {
        public virtual Scontrino Scontrino { get; set; }
        public long ScontrinoId { get; set; }
    }
    public class ScontrinoSpesa : BaseSpesaDocumentoEntity
    {
        public virtual Scontrino Scontrino { get; set; }
        public long ScontrinoId { get; set; }
    }
    public class Scontrino : BaseTestataDocumentoEntity
    {
        /// <summary>
        /// As in Ricevuta, each collection starts as an empty HashSet.
        /// </summary>
        public Scontrino()
        {
            this.ScontrinoDettagli = new HashSet<ScontrinoDettaglio>();
            this.ScontrinoPagamenti = new HashSet<ScontrinoPagamento>();
            this.ScontrinoSpese = new HashSet<ScontrinoSpesa>();
            this.ScontrinoIncasso = new HashSet<ScontrinoIncasso>();
        }
        public virtual MiniComanda.MiniComanda MiniComanda { get; set; }
        public long? MiniComandaId { get; set; }

        public bool IsAsporto { get; set; }
        public string TagUtm { get; set; }
        /// <summary>
        /// These four Rt fields are nullable and stay empty until set.
        /// </summary>
        public int? RtNumeroScontrino { get; set; }
        public int? RtNumeroChiusura { get; set; }
        public DateTime? RtDataScontrino { get; set; }
        public string RtMatricolaFiscale { get; set; }

        public virtual ICollection<ScontrinoDettaglio> ScontrinoDettagli { get; set; }
        public virtual ICollection<ScontrinoPagamento> ScontrinoPagamenti { get; set; }
        public virtual ICollection<ScontrinoSpesa> ScontrinoSpese { get; set; }
        public virtual ICollection<ScontrinoIncasso> ScontrinoIncasso { get; set; }
    }
    public class ScontrinoPagamento : BasePagamentoDocumentoEntity
    {
        public virtual Scontrino Scontrino { get; set; }
        public long ScontrinoId { get; set; }
    }
    public class ScontrinoDettaglio : BaseDettaglioDocumentoEntity
    {
        public virtual Scontrino Scontrino { get; set; }
        public long ScontrinoId { get; set; }

        /// <summary>
        /// A row can carry the Rt number, closure, date and serial of another receipt in these
        /// nullable fields, separate from its own header's values.
        /// </summary>
        public int? RtNumeroScontrinoReso { get; set; }
        public int? RtNumeroChiusuraReso { get; set; }
        public DateTime? RtDataScontrinoReso { get; set; }
        public string RtMatricolaFiscaleReso { get; set; }

        /// <summary>
        /// Reparto keeps its Anagrafiche prefix because that namespace is not imported in this
        /// file.
        /// </summary>
        public virtual Anagrafiche.Reparto Reparto { get; set; }
        public long? RepartoId { get; set; }
    }
}
