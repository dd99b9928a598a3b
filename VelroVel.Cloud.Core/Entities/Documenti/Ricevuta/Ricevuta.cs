/*
 * Defines the receipt and its parts. Ricevuta extends the shared header with an optional
 * mini-order link, a takeaway flag, a tag and four child collections. The row, payment, charge,
 * collection and tax-breakdown classes each extend their base and point back through RicevutaId.
 * RicevutaPagamentoRicevutaIncasso links a payment to a collection.
 */
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Base;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Documenti.Ricevuta
{
    /// <summary>
    /// Both keys are required, so each join row links one payment to one collection. Several such
    /// rows let payments and collections relate many-to-many.
    /// </summary>
    public class RicevutaPagamentoRicevutaIncasso : BaseAziendaEntity
    {
        public virtual RicevutaPagamento RicevutaPagamento { get; set; }
        public long RicevutaPagamentoId { get; set; }

        public virtual RicevutaIncasso RicevutaIncasso { get; set; }
        public long RicevutaIncassoId { get; set; }
    }
    public class Ricevuta : BaseTestataDocumentoEntity
    {
        /// <summary>
        /// The constructor starts each collection as an empty HashSet, so a new receipt can take
        /// children without null checks. The setters still allow a collection to be replaced later.
        /// </summary>
        public Ricevuta()
        {
            this.RicevutaDettagli = new HashSet<RicevutaDettaglio>();
            this.RicevutaPagamenti = new HashSet<RicevutaPagamento>();
            this.RicevutaSpese = new HashSet<RicevutaSpesa>();
            this.RicevutaIncasso = new HashSet<RicevutaIncasso>();
        }
        public virtual MiniComanda.MiniComanda MiniComanda { get; set; }
        public long? MiniComandaId { get; set; }
        public bool IsAsporto { get; set; }
        public string TagUtm { get; set; }
        public virtual ICollection<RicevutaDettaglio> RicevutaDettagli { get; set; }
        public virtual ICollection<RicevutaPagamento> RicevutaPagamenti { get; set; }
        public virtual ICollection<RicevutaSpesa> RicevutaSpese { get; set; }
        public virtual ICollection<RicevutaIncasso> RicevutaIncasso { get; set; }
    }
    public class RicevutaDettaglio : BaseDettaglioDocumentoEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        /// <summary>
        /// The composite description and the three quantities carry [NotMapped], so they are filled
        /// in memory and never saved with the row.
        /// </summary>
        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }
        [NotMapped]
        public decimal QtaGiacenza { get; set; }
        [NotMapped]
        public decimal QtaImpegnata { get; set; }
        [NotMapped]
        public decimal QtaOrdinata { get; set; }

        public virtual Ricevuta Ricevuta { get; set; }
        public long RicevutaId { get; set; }
    }
    public class RicevutaIncasso : BaseIncassoDocumentoEntity
    {
        public virtual Ricevuta Ricevuta { get; set; }
        public long RicevutaId { get; set; }
    }
    public class RicevutaPagamento : BasePagamentoDocumentoEntity
    {
        public virtual Ricevuta Ricevuta { get; set; }
        public long RicevutaId { get; set; }
    }
    /// <summary>
    /// RicevutaCastellettoImposta holds a RicevutaId, but Ricevuta has no collection of it, so
    /// these rows are reached by querying on that key.
    /// </summary>
    public class RicevutaCastellettoImposta : BaseCastellettoImpostaDocumentoEntity
    {
        public virtual Ricevuta Ricevuta { get; set; }
        public long RicevutaId { get; set; }
    }
    public class RicevutaSpesa : BaseSpesaDocumentoEntity
    {
        public virtual Ricevuta Ricevuta { get; set; }
        public long RicevutaId { get; set; }
    }
}
