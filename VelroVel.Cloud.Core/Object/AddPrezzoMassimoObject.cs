using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Dati inseribili per la creazione di un prezzo massimo addizionale tramite l'add
    /// </summary>
    public class AddPrezzoMassimoObject
    {
        /// <summary>
        /// Id della categoria
        /// </summary>
        public Int64 CategoriaId { get; set; }

        /// <summary>
        /// Id della combinazione
        /// </summary>
        public Int64 CombinazioneId { get; set; }

        /// <summary>
        /// Id del listino
        /// </summary>
        public Int64 ListinoId { get; set; }

        /// <summary>
        /// Prezzo massimo unitario senza sconto con imposta
        /// </summary>
        public Decimal PrezzoMassimoUnitarioSenzaScontoConImposta { get; set; }
    }
}
