using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Dettaglio della distinte base degli articoli
    /// </summary>
    public class DistintaBaseDettaglioObject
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
        public long ArticoloId { get; set; }

        /// <summary>
        /// Id dell'unità di misura
        /// </summary>
        public long UnitaMisuraId { get; set; }
    }
}
