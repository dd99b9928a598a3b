/*
 * Fidelity dimension row with a nullable FidelityId and Codice and Descrizione text kept beside
 * it.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneFidelity : BaseDimensioneDataMart
    {
        public long? FidelityId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
