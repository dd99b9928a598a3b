using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    /// <summary>
    /// Register section dimension holding a copy of its code and description.
    /// </summary>
    public class DimensioneSezionale : BaseDimensioneDataMart
    {
        public long? SezionaleId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
