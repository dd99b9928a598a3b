/*
 * Holds one denomination level for a Cassa in a given Valuta: its face value, piece count, whether
 * it can be dispensed, and an int device identifier.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Rendiresto
{
    public class RendirestoLivello : BaseAziendaCodiceEntity
    {
        public virtual Cassa Cassa { get; set; }
        public long CassaId { get; set; }

        public virtual Valuta Valuta { get; set; }
        public long ValutaId { get; set; }


        /// <summary>
        /// Taglio is a decimal, so coin values such as 0.05 are stored exactly.
        /// </summary>
        public decimal Taglio { get; set; }
        public int NumeroPezzi { get; set; }
        public Boolean IsDispensabile { get; set; }
        public int DeviceIdentifier { get; set; }
    }
}
