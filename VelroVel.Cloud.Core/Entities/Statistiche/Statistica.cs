/*
 * Statistic definition with a title, URI, SQL function name and several enum settings. It
 * optionally belongs to a CategoriaStatistica, can have a parent Statistica and owns a collection
 * of StatisticaQuery items.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Statistiche
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class Statistica : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Starts StatisticheQuery as an empty HashSet so queries can be added to a new statistic
        /// without a null check.
        /// </summary>
        public Statistica()
        {
            StatisticheQuery = new HashSet<StatisticaQuery>();
        }

        #region NavigationProperty

        public virtual ICollection<StatisticaQuery> StatisticheQuery { get; set; }

        #endregion NavigationProperty

        #region Properties

        public String Titolo { get; set; }
        public string Uri { get; set; }
        public string SqlFunctionName { get; set; }
        public FwkEnumeratori.StatisticaType StatisticaType { get; set; }

        public virtual CategoriaStatistica CategoriaStatistica { get; set; }
        public Int64? CategoriaStatisticaId { get; set; }

        public FwkEnumeratori.StatisticaAmbitoTemporaleType StatisticaAmbitoTemporaleType { get; set; }

        /// <summary>
        /// A null StatisticaPadreId leaves the statistic without a parent.
        /// </summary>
        public virtual Statistica StatisticaPadre { get; set; }
        public Int64? StatisticaPadreId { get; set; }

        public FwkEnumeratori.StatisticaDisponibilitaDatiType StatisticaDisponibilitaDatiType { get; set; }

        /// <summary>
        /// IsUtilizzaFasceOrarie defaults to false on a new instance.
        /// </summary>
        public Boolean IsUtilizzaFasceOrarie { get; set; }
        public FwkEnumeratori.ReportSelezioneType ReportSelezioneType { get; set; }
        public FwkEnumeratori.ReportDoveVisualizzarloType ReportDoveVisualizzarloType { get; set; }
        public FwkEnumeratori.ReportDoveVisualizzarloTipoAziendaType ReportDoveVisualizzarloTipoAziendaType { get; set; }
        #endregion Properties

        #region Metodi

        /// <summary>
        /// Shallow copy: the clone shares the same StatisticheQuery collection, so adding a query
        /// to the clone's collection also adds it to the original's.
        /// </summary>
        public new object Clone()
        {
            return MemberwiseClone();
        }

        #endregion Metodi
    }
}
