/*
 * One value shown by a widget. Type starts as NumeroIntero, Value as 0 and IsEsitoQueryOk as
 * false, so a value no query has filled in still reports IsEsitoQueryOk false.
 */
using FwkEnumeratori = VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Widget
{
    public class WidgetDataDto
    {
        #region Constructors
        public WidgetDataDto() { }
        #endregion

        #region Public Properties
        public FwkEnumeratori.QueryResultType Type { get; set; } = FwkEnumeratori.QueryResultType.NumeroIntero;
        public string Codice { get; set; }
        public string Label { get; set; }
        public decimal Value { get; set; }
        public int? TaskId { get; set; }
        public bool IsEsitoQueryOk { get; set; }
        #endregion
    }
}
