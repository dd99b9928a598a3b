/*
 * Parameters for running a widget query identified by its code. Each WidgetQueryParametroValore is
 * a name and a value, both strings, so any typing or conversion is left to the consumer.
 * ParametriValori starts empty.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Widget
{
    public class WidgetQueryParametroValore
    {
        #region Public Properties
        public string NomeParametro { get; set; }
        public string ValoreParametro { get; set; }
        #endregion
    }

    public class WidgetQueryParametro
    {
        #region Public Properties
        public string CodiceQuery { get; set; }
        public List<WidgetQueryParametroValore> ParametriValori { get; set; }
        #endregion

        #region Constructors
        public WidgetQueryParametro()
        {
            ParametriValori = new List<WidgetQueryParametroValore>();
        }
        #endregion
    }
}
