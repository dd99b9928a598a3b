/*
 * One column of a Form.io layout. Newtonsoft.Json reads its nested components from the JSON key
 * "components".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Object.Formio
{
    public class FormioColumnObject
    {
        #region >> [REGION PROPRIETA']

        [JsonProperty("components")]
        public ICollection<FormioComponentObject> Components { get; set; }

        #endregion
    }
}
