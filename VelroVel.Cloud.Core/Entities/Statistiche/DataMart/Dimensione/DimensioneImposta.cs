/*
 * Imposta dimension row with a nullable ImpostaId and Codice and Descrizione text kept beside it.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneImposta : BaseDimensioneDataMart
    {
        public long? ImpostaId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
