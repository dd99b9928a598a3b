/*
 * Tempo-per-esercizio dimension row that refers to a DimensioneTempo row and a DimensioneEsercizio
 * row by nullable ids only, with no navigation properties. It repeats the DimensioneTempo calendar
 * fields and adds NomeGiornoSettimana.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneTempoEsercizio : BaseDimensioneDataMart
    {
        public long? DimensioneTempoId { get; set; }
        public long? DimensioneEsercizioId { get; set; }
        public int? Anno { get; set; }
        public int? Quarto { get; set; }
        public int? Mese { get; set; }
        public string NomeMese { get; set; }
        public System.DateTime? PrimoDelMese { get; set; }
        public int? SettimanaNelAnno { get; set; }
        public int? GiornoNelAnno { get; set; }
        public int? SettimanaNelMese { get; set; }
        public int? GiornoSettimana { get; set; }
        public string NomeGiornoSettimana { get; set; }
    }
}
