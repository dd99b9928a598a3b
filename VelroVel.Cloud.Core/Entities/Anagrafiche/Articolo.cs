namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Articolo.
    /// </summary>
    public class Articolo : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Starts the supplier collection empty so code can add to it before Entity Framework loads
        /// it.
        /// </summary>
        public Articolo()
        {
            this.ArticoliFornitori = new HashSet<ArticoloFornitore>();
        }

        /// <summary>
        /// Fields marked NotMapped from here on are read-model values filled by queries for grids
        /// and are never saved.
        /// </summary>
        [NotMapped]
        public string CategoriaPath { get; set; }

        [NotMapped]
        public string RepartoPath { get; set; }

        [NotMapped]
        public string ArticoloFornitoreCodice { get; set; }

        [NotMapped]
        public string ArticoloFornitoreSoggettoDescrizione { get; set; }

        /// <summary>
        /// Not persisted; net discounted purchase price taken from the relevant purchase price
        /// record.
        /// </summary>
        [NotMapped]
        public decimal PrezzoAcquistoPrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }

        /// <summary>
        /// Not persisted; stock already formatted as text for display.
        /// </summary>
        [NotMapped]
        public string GiacenzaString { get; set; }

        /// <summary>
        /// Not persisted; retail list price without discount or tax, shown alongside the article.
        /// </summary>
        [NotMapped]
        public decimal ListinoDettaglioPrezzoUnitarioSenzaScontoSenzaImposta { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraVEndita.
        /// </summary>
        public virtual UnitaMisura UnitaMisuraVendita { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraVenditaId.
        /// </summary>
        public Nullable<long> UnitaMisuraVenditaId { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraAcquisto.
        /// </summary>
        public virtual UnitaMisura UnitaMisuraAcquisto { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraAcquistoId.
        /// </summary>
        public Nullable<long> UnitaMisuraAcquistoId { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraMagazzino.
        /// </summary>
        public virtual UnitaMisura UnitaMisuraMagazzino { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraMagazzinoId.
        /// </summary>
        public Nullable<long> UnitaMisuraMagazzinoId { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraCollo.
        /// </summary>
        public virtual UnitaMisura UnitaMisuraCollo { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraColloId.
        /// </summary>
        public Nullable<long> UnitaMisuraColloId { get; set; }

        /// <summary>
        /// Gets or sets the Reparto.
        /// </summary>
        public virtual Reparto Reparto { get; set; }

        /// <summary>
        /// Gets or sets the RepartoId.
        /// </summary>
        public Nullable<long> RepartoId { get; set; }

        /// <summary>
        /// Gets or sets the Categoria.
        /// </summary>
        public virtual Categoria Categoria { get; set; }

        /// <summary>
        /// Gets or sets the CategoriaId.
        /// </summary>
        public Nullable<long> CategoriaId { get; set; }

        /// <summary>
        /// Gets or sets the CodiceArticoloProduttore.
        /// </summary>
        public string CodiceArticoloProduttore { get; set; }

        /// <summary>
        /// Gets or sets the Produttore.
        /// </summary>
        public virtual Produttore Produttore { get; set; }

        /// <summary>
        /// Gets or sets the ProduttoreId.
        /// </summary>
        public Nullable<long> ProduttoreId { get; set; }

        /// <summary>
        /// Gets or sets the IsMovimentaGiacenza.
        /// </summary>
        public bool IsMovimentaGiacenza { get; set; }

        /// <summary>
        /// Gets or sets the IsAcquisto.
        /// </summary>
        public bool IsAcquisto { get; set; }

        /// <summary>
        /// Gets or sets the IsVendita.
        /// </summary>
        public bool IsVendita { get; set; }

        /// <summary>
        /// Gets or sets the Imposta.
        /// </summary>
        public virtual Imposta Imposta { get; set; }

        /// <summary>
        /// Gets or sets the ImpostaId.
        /// </summary>
        public Nullable<long> ImpostaId { get; set; }

        /// <summary>
        /// Gets or sets the SchedaTecnica.
        /// </summary>
        public string SchedaTecnica { get; set; }

        /// <summary>
        /// Gets or sets the IsAttivo.
        /// </summary>
        public bool IsAttivo { get; set; }

        /// <summary>
        /// Gets or sets the IsBloccaConGiacenzaAZero.
        /// </summary>
        public bool IsBloccaConGiacenzaAZero { get; set; }

        /// <summary>
        /// Gets or sets the CodicePluSingleTicket.
        /// </summary>
        public string CodicePluSingleTicket { get; set; }

        /// <summary>
        /// Optional date; null means no control date is set.
        /// </summary>
        public DateTime? DataControllo { get; set; }

        /// <summary>
        /// Null means the article has no availability start date.
        /// </summary>
        public DateTime? DisponibileDal { get; set; }

        /// <summary>
        /// Null means no minimum quantity applies to a sale.
        /// </summary>
        public decimal? QuantitaMinimaVendita { get; set; }

        public bool IsEscludiDaFidelity { get; set; }

        public virtual System.Collections.Generic.ICollection<ArticoloFornitore> ArticoliFornitori { get; set; }

        public bool IsObbligoOrdineClienteSuddivisione { get; set; }

        public bool IsObbligoOrdineClienteNota { get; set; }

        /// <summary>
        /// Marks the article as a rounding line rather than a real product.
        /// </summary>
        public bool IsArrotondamento { get; set; }

        /// <summary>
        /// The scale fields below (PLU, scale department, tare, price change) apply when this flag
        /// is set.
        /// </summary>
        public bool IsCodiceBilancia { get; set; }

        public string CodicePluBilancia { get; set; }

        /// <summary>
        /// Department number on the scale; null when the article is not sent to a scale.
        /// </summary>
        public int? RepartoBilancia { get; set; }

        /// <summary>
        /// Tare weight subtracted on the scale; null means none.
        /// </summary>
        public decimal? Tara { get; set; }

        public bool IsAbilitaTracciabilita { get; set; }

        public bool IsAbilitaModificaPrezzoBilancia { get; set; }
    }

}
