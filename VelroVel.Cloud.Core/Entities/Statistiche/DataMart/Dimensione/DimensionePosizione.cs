/*
 * Posizione dimension row with a nullable PosizioneId and a Descrizione, but no Codice.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensionePosizione : BaseDimensioneDataMart
    {
        public long? PosizioneId { get; set; }
        public string Descrizione { get; set; }
    }
}
