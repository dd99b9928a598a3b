/*
 * Holds the value of one DatoUlteriore for one record of one Entita, located by DatoUlterioreId,
 * EntitaId and RecordId, with one slot for each value kind.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.DatoUlteriore
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class DatoUlterioreValore:BaseAziendaAnagraficaEntity
    {
        #region NavigationProperty

        public virtual DatoUlteriore DatoUlteriore { get; set; }
        public long  DatoUlterioreId { get; set; }

        public virtual Entita Entita { get; set; }
        public long  EntitaId { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// RecordId is a bare long with no navigation property, since the record's table is given
        /// by Entita rather than fixed.
        /// </summary>
        public long RecordId { get; set; }
        public Int64? ValoreLong{ get; set;  }
        public decimal? ValoreDecimal { get; set; }
        /// <summary>
        /// ValoreBit is not nullable, so an unused bit slot reads as false, unlike the three
        /// nullable slots.
        /// </summary>
        public bool ValoreBit { get; set; }
        public DateTime? ValoreDatetime { get; set; } 

        #endregion 
    }
}
