/*
 * Visibility setting for one required Statistica, aimed through optional keys at a user, an
 * enabling group and/or a company. This class does not say which combination applies or how rows
 * combine.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Statistiche
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class StatisticaPermesso : BaseAziendaCodiceEntity
    {
        #region NavigationProperty

        public virtual Statistica Statistica { get; set; }
        public Int64 StatisticaId { get; set; }

        public virtual Utente Utente { get; set; }
        public Int64? UtenteId { get; set; }

        public virtual GruppoAbilitativo GruppoAbilitativo { get; set; }
        public Int64? GruppoAbilitativoId { get; set; }

        public virtual Azienda AziendaPermesso { get; set; }
        public Int64? AziendaPermessoId { get; set; }

        #endregion NavigationProperty

        #region Properties

        /// <summary>
        /// IsStatisticaVisibile defaults to false, so a row created without setting it records the
        /// statistic as not visible.
        /// </summary>
        public bool IsStatisticaVisibile { get; set; }

        #endregion Properties
    }
}
