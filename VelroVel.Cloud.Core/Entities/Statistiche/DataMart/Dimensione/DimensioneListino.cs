/*
 * Listino dimension row with a nullable ListinoId and Codice and Descrizione text kept beside it.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneListino : BaseDimensioneDataMart
    {
        public long? ListinoId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
