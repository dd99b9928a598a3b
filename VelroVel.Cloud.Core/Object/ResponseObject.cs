using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe contenente le eccezioni sollevate o il tipo di errore ricevuto all'interno del controller.
    /// </summary>
    public class ResponseObject
    {
        /// <summary>
        /// Il dato da restituire.
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// FwkException creata all'interno del controller
        /// </summary>
        public Exception.FwkException FwkException { get; set; }
    }
}
