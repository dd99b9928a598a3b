/*
 * One face of a widget: a label plus its WidgetDataDto values. The constructor creates Datas
 * empty.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Widget
{
    public class WidgetFaceDto
    {
        #region Public Properties
        public string Label { get; set; }
        public List<WidgetDataDto> Datas { get; set; }
        #endregion

        #region Constructors
        public WidgetFaceDto()
        {
            Datas = new List<WidgetDataDto>();
        }
        #endregion
    }
}
