using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe per l'inserimento massivo di oggetti grafici in base alla tipologia di dispositivi (per articolo)
    /// </summary>
    public class OggettoGraficoDispositivoTypeObject
    {
        /// <summary>
        /// Id dell'oggetto grafico da inserire
        /// </summary>
        public Int64 OggettoGraficoId { get; set; }

        /// <summary>
        /// Tipologia di dispositivo dove impostare l'oggetto grafico
        /// </summary>
        public FwkEnumeratori.DispositivoType DispositivoType { get; set; }
    }
}
