using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe per tenere traccia delle modifiche eseguite sulla distinta base
    /// </summary>
    public class DistintaBaseDettaglioChangeTrackingObject
    {
        /// <summary>
        /// Codice articolo
        /// </summary>
        public String ArticoloCodice { get; set; }

        /// <summary>
        /// Descrizione articolo
        /// </summary>
        public String ArticoloDescrizione { get; set; }

        /// <summary>
        /// Descrizione unità di misura
        /// </summary>
        public String UnitaMisuraDescrizione { get; set; }

        /// <summary>
        /// Id dell'articolo
        /// </summary>
        public Int64 ArticoloId { get; set; }

        /// <summary>
        /// Id dell'unità di misura
        /// </summary>
        public Int64 UnitaMisuraId { get; set; }

        /// <summary>
        /// Id della variantiProdottoFormato
        /// </summary>
        public Nullable<Int64> VarianteProdottoFormatoId { get; set; }

        /// <summary>
        /// Quantità
        /// </summary>
        public Nullable<Decimal> Quantita { get; set; }

        /// <summary>
        /// Quantità secondaria
        /// </summary>
        public Nullable<Decimal> QuantitaSecondaria { get; set; }

        /// <summary>
        /// Identifica la combinazione tra un prodotto/articolo variante/scaglione
        /// </summary>
        public String ChiaveRaccordo { get; set; }

        /// <summary>
        /// Coefficiente moltiplicativo dell'unità di misura dell'articolo
        /// </summary>
        public Decimal CoeffMoltiplicativoUmPerUmArticolo { get; set; }

        /// <summary>
        /// Unità di misura configurata nell'articolo
        /// </summary>
        public Nullable<Int64> UnitaMisuraArticoloId { get; set; }
    }
}
