/*
 * Describes one widget: a list of front faces, each holding labelled data values, plus a single
 * string back face. The constructor creates FrontFaces empty, DataUltimoAggiornamento is nullable,
 * and the availability enum travels with a separate text description.
 */
using System;
using System.Collections.Generic;
using FwkEnumeratori = VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Widget
{
    public class WidgetDto
    {
        #region Public Properties
        public string Title { get; set; }
        public string Description { get; set; }
        public List<WidgetFaceDto> FrontFaces { get; set; }
        public string BackFace { get; set; }
        public string CurrentFaceLabel { get; set; }
        public DateTime? DataUltimoAggiornamento { get; set; }
        public FwkEnumeratori.StatisticaDisponibilitaDatiType StatisticaDisponibilitaDatiType { get; set; }
        public string StatisticaDisponibilitaDatiTypeDescrizione { get; set; }
        #endregion

        #region Constructors

        public WidgetDto()
        {
            FrontFaces = new List<WidgetFaceDto>();
        }
        #endregion
    }
}
