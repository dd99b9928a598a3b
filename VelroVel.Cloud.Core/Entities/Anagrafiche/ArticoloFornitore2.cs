/*
 * Ties a supplier Soggetto to an optional Articolo, with delivery limits and a set of purchase
 * prices, and can be flagged as the default entry.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class ArticoloFornitore : BaseAziendaAnagraficaEntity, IIsPredefinitoEntity
    {
        public ArticoloFornitore()
        {
            // The HashSet starts empty, so prices can be added to a new instance without a null
            // check first.
            this.PrezziAcquisto = new HashSet<PrezzoAcquisto>();
        }

        public virtual Soggetto Soggetto { get; set; }
        public long SoggettoId { get; set; }
        public bool IsPredefinito { get; set; }
        //virtual Articolo
        public virtual Articolo Articolo { get; set; }
        //NOT required
        public long? ArticoloId { get; set; }
        public int? TempoMedioConsegna { get; set; }
        public decimal? QuantitaMassimaEvadibileUnicoOrdineFornitore { get; set; }

        public virtual ICollection<PrezzoAcquisto> PrezziAcquisto { get; set; }

    }
}
