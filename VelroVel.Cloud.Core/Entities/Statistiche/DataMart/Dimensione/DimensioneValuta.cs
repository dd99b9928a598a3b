/*
 * Valuta dimension row holding only two nullable keys, ValutaId and ValutaGiornaleId, with no
 * text.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneValuta : BaseDimensioneDataMart
    {
        public long? ValutaId { get; set; }
        public long? ValutaGiornaleId { get; set; }
    }
}
