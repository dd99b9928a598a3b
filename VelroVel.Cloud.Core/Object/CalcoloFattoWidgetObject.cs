using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe utilizzata dalle procedure di calcolo statistiche
    /// </summary>
    public class CalcoloFattoWidgetObject
    {
        /// <summary>
        /// Data inizio calcolo
        /// </summary>
        public Nullable<DateTime> DataDa { get; set; }

        /// <summary>
        /// Data fine calcolo
        /// </summary>
        public Nullable<DateTime> DataA { get; set; }

        /// <summary>
        /// Timeout comandi Database
        /// </summary>
        public Int32 CommandTimeout { get; set; }
    }
}
