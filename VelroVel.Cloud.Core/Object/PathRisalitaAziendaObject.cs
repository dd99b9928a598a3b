using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Company together with the ids of its parent companies along its ancestor path; the list
    /// starts empty, never null.
    /// </summary>
    public class PathRisalitaAziendaObject
    {
        /// <summary>
        /// Azienda
        /// </summary>
        public Int64 AziendaId { get; set; }

        /// <summary>
        /// Ids delle aziende padri nel path di risalita
        /// </summary>
        public List<Int64> PathRisalitaAziendeIds { get; set; } = new List<Int64>();
    }
}
