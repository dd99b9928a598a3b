/*
 * Tempo dimension row with a nullable DataDocumento and its calendar parts: Anno, Quarto, Mese
 * with its name, first day of month, and week and day numbers. All fields are nullable.
 */
using System;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneTempo : BaseDimensioneDataMart
    {
        public DateTime? DataDocumento { get; set; }
        public int? Anno  { get; set; }
        public int? Quarto { get; set; }
        public int? Mese { get; set; }
        public string NomeMese { get; set; }
        /// <summary>
        /// A full DateTime, unlike the integer calendar parts around it.
        /// </summary>
        public DateTime? PrimoDelMese { get; set; }
        public int? SettimanaNelAnno { get; set; }
        public int? GiornoNelAnno { get; set; }
        public int? SettimanaNelMese { get; set; }
        /// <summary>
        /// Unlike DimensioneTempoEsercizio, no day-name string comes with this number.
        /// </summary>
        public int? GiornoSettimana { get; set; }
    }
}
