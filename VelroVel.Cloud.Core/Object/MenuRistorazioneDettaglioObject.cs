using System;

namespace VelroVel.Cloud.Core.Object {
    /// <summary>
    /// Line of a restaurant menu tied to one product; the maximum and minimum are nullable, so a
    /// null value means the limit is not set rather than zero.
    /// </summary>
    public class MenuRistorazioneDettaglioObject {

        /// <summary>
        /// Id del prodotto di riferimento
        /// </summary>
        public Int64 ProdottoId { get; set; }

        /// <summary>
        /// Numero massimo pietanze ordine
        /// </summary>
        public Nullable<Decimal> NumeroMassimoPietanzeOrdine { get; set; }

        /// <summary>
        /// Informazione se il dettaglio è un menù a tempo (timermenu)
        /// </summary>
        public Boolean IsTimerMenu { get; set; }

        /// <summary>
        /// Quantità minima
        /// </summary>
        public Nullable<Decimal> QuantitaMinima { get; set; }
    }
}
