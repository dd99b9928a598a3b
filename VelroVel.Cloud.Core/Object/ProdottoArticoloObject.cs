using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe per ottenere i dati di prodotto articolo
    /// </summary>
    public class ProdottoArticoloObject
    {
        /// <summary>
        /// Id del prodotto
        /// </summary>
        public Int64 ProdottoId { get; set; }

        /// <summary>
        /// Id dell'articolo
        /// </summary>
        public Int64 ArticoloId { get; set; }

        /// <summary>
        /// Id dell'azienda
        /// </summary>
        public Int64 AziendaId { get; set; }

        /// <summary>
        /// Id dell'unità di misura di acquisto
        /// </summary>
        public Nullable<Int64> UnitaMisuraAcquistoId { get; set; }

        /// <summary>
        /// Id dell'unità di misura di vendita
        /// </summary>
        public Nullable<Int64> UnitaMisuraVenditaId { get; set; }

        /// <summary>
        /// Simbolo dell'unità di misura di vendita
        /// </summary>
        public String UnitaMisuraVenditaSimbolo { get; set; }

        /// <summary>
        /// Id dell'unità di misura di magazzino
        /// </summary>
        public Nullable<Int64> UnitaMisuraMagazzinoId { get; set; }

        /// <summary>
        /// Codice articolo
        /// </summary>
        public String ArticoloCodice { get; set; }

        /// <summary>
        /// Descrizione Articolo
        /// </summary>
        public String ArticoloDescrizione { get; set; }

        /// <summary>
        /// Id del reparto
        /// </summary>
        public Nullable<Int64> RepartoId { get; set; }

        /// <summary>
        /// Id del reparto padre
        /// </summary>
        public Nullable<Int64> RepartoPadreId { get; set; }

        /// <summary>
        /// Descrizione del reparto
        /// </summary>
        public String RepartoDescrizione { get; set; }

        /// <summary>
        /// Descrizione del reparto
        /// </summary>
        public String RepartoPadreDescrizione { get; set; }

        /// <summary>
        /// Id della categoria
        /// </summary>
        public Nullable<Int64> CategoriaId { get; set; }

        /// <summary>
        /// Id della categoria padre
        /// </summary>
        public Nullable<Int64> CategoriaPadreId { get; set; }

        /// <summary>
        /// Descrizione della categoria
        /// </summary>
        public String CategoriaDescrizione { get; set; }

        /// <summary>
        /// Descrizione della categoria
        /// </summary>
        public String CategoriaPadreDescrizione { get; set; }

        /// <summary>
        /// Id del produttore
        /// </summary>
        public Nullable<Int64> ProduttoreId { get; set; }

        /// <summary>
        /// Descrizione del produttore
        /// </summary>
        public String ProduttoreDescrizione { get; set; }
    }
}
