/*
 * Links a required Statistica to optional targets: a Menu, a TipoDocumento or another Statistica.
 * Nothing in this class limits how many of the three optional keys are set.
 */
using VelroVel.Cloud.Core.Dto.Statistiche.Widget;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Statistiche
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class StatisticaAssociazione : BaseAziendaCodiceEntity
    {
        #region NavigationProperty

        public virtual Statistica Statistica { get; set; }
        public Int64 StatisticaId { get; set; }

        public virtual Menu Menu { get; set; }
        public Int64? MenuId { get; set; }

        public virtual TipoDocumento TipoDocumento { get; set; }
        public Int64? TipoDocumentoId { get; set; }

        /// <summary>
        /// This is a second reference to Statistica, so it has its own key, StatisticaAssociataId,
        /// apart from StatisticaId.
        /// </summary>
        public virtual Statistica StatisticaAssociata { get; set; }
        public Int64? StatisticaAssociataId { get; set; }

        #endregion NavigationProperty
    }
}
