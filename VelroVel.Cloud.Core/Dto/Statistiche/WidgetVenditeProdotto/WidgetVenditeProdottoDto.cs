/*
 * Sales figures for one product widget over five groupings, each a collection of DataResultType
 * rows, with DataInizio and DataFine bounding the range.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato.ResultTypeSqlFunction;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeProdotto
{
    public class WidgetVenditeProdottoDto
    {
        #region Public Properties
        public string Label { get; set; }
        public ICollection<DataResultType> Andamentale { get; set; }
        public ICollection<DataResultType> Settimanale { get; set; }
        public ICollection<DataResultType> Mensile { get; set; }
        public ICollection<DataResultType> Annuale { get; set; }
        public ICollection<DataResultType> Giornaliero { get; set; }
        public DateTime DataInizio { get; set; }
        public DateTime DataFine { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor creates all five collections empty, so a period with no rows stays an
        /// empty list rather than null. DataInizio and DataFine stay at DateTime.MinValue until
        /// they are set.
        /// </summary>
        public WidgetVenditeProdottoDto()
        {
            Andamentale = new List<DataResultType>();
            Settimanale = new List<DataResultType>();
            Mensile = new List<DataResultType>();
            Annuale = new List<DataResultType>();
            Giornaliero = new List<DataResultType>();
        }
        #endregion
    }
}
