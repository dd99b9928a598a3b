/*
 * Magazzino dimension row with a nullable MagazzinoId and Codice and Descrizione text kept beside
 * it.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneMagazzino : BaseDimensioneDataMart
    {
        public long? MagazzinoId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
