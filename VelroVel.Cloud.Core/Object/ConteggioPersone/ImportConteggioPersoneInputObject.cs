/*
 * Wraps a batch of ConteggioPersoneObject records with a status-check string for one import
 * request.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.ConteggioPersone
{
    public class ImportConteggioPersoneInputObject
    {
        #region >> [REGION PROPRIETA']

        /// <summary>
        /// This list is not initialised, so it stays null until a caller assigns one.
        /// </summary>
        public List<ConteggioPersoneObject> ConteggiPersone { get; set; }
        public string GuidStatusCheck { get; set; }

        #endregion
    }
}
