using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe contenente quantità, unità e articolo
    /// </summary>
    public class QtaUmArtObject
    {
        /// <summary>
        /// Quantità
        /// </summary>
        public decimal Quantita { get; set; }

        /// <summary>
        /// Id dell'unità di misura del dettaglio
        /// </summary>
        public Nullable<Int64> UnitaMisuraDettaglioId { get; set; }

        /// <summary>
        /// Id dell'unità di misura dell'articolo
        /// </summary>
        public Nullable<Int64> UnitaMisuraArticoloId { get; set; }

        /// <summary>
        /// Id dell'articolo
        /// </summary>
        public Int64 ArticoloId { get; set; }
    }
}
