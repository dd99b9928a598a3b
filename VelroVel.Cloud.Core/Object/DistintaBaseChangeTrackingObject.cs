using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe per tenere traccia distinta base qunado si manda in stampa l'ordine del wpos
    /// </summary>
    public class DistintaBaseChangeTrackingObject
    {
        /// <summary>
        /// Starts with an empty detail collection so lines can be added straight away.
        /// </summary>
        public DistintaBaseChangeTrackingObject()
        {
            this.DistintaBaseDettaglioChangeTrackingObjects = new List<DistintaBaseDettaglioChangeTrackingObject>();
        }
        
        /// <summary>
        /// Id del prodotto di provenienza della distinta base
        /// </summary>
        public Int64 ProdottoId { get; set; }

        /// <summary>
        /// Id alternativo contenente l'ID pietanza 2, utilizzato nei ristoranti/gastronomie per mappare la pietanza e la variante
        /// </summary>
        public Nullable<Int32> IdPietanzaDue { get; set; }

        /// <summary>
        /// Chiave di raccordo 
        /// </summary>
        public String ChiaveRaccordo { get; set; }

        /// <summary>
        /// Flag per indicare se va mantenuto il dettaglio (usato nella stampa ristorazione dove non va mantenuto)
        /// </summary>
        public Boolean IsMantieniSoloDettaglioPassato { get; set; }

        /// <summary>
        /// Dettagli distinta base
        /// </summary>
        public ICollection<DistintaBaseDettaglioChangeTrackingObject> DistintaBaseDettaglioChangeTrackingObjects { get; set; }
    }
}
