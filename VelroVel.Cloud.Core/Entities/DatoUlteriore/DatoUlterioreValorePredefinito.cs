/*
 * Default value offered for a DatoUlteriore, using the same four value slots as
 * DatoUlterioreValore but with no Entita or record key.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.DatoUlteriore
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class DatoUlterioreValorePredefinito:BaseAziendaAnagraficaEntity
    {
        #region NavigationProperty

        public virtual DatoUlteriore DatoUlteriore { get; set; }
        public long  DatoUlterioreId { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// IsPredefinito is a plain flag; this class does not limit how many rows for one field may
        /// have it set.
        /// </summary>
        public bool IsPredefinito { get; set; }
        public Int64? ValoreLong{ get; set;  }
        public decimal? ValoreDecimal { get; set; }
        public bool ValoreBit { get; set; }
        public DateTime? ValoreDatetime { get; set; } 

        #endregion 
    }
}
