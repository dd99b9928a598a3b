/*
 * UnitaMisura dimension row with a nullable UnitaMisuraId and Codice and Descrizione text kept
 * beside it.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneUnitaMisura : BaseDimensioneDataMart
    {
        public long? UnitaMisuraId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
