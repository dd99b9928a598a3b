/*
 * Validation block of a Form.io component. The JSON key "required" is read into IsRequired, which
 * stays false when the key is absent.
 */
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Object.Formio
{
    public class FormioValidateObject
    {
        #region >> [REGION PROPRIETA']

        [JsonProperty("required")]
        public bool IsRequired { get; set; }

        #endregion
    }
}
