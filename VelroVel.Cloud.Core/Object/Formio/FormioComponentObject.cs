/*
 * Recursive Form.io component model for Newtonsoft.Json. Each JsonProperty maps a lowercase JSON
 * key, and both "columns" and "components" contain further components, so a whole form tree
 * deserialises in one pass.
 */
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Object.Formio
{
    public class FormioComponentObject
    {
        #region >> [REGION PROPRIETA']

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        /// <summary>
        /// The JSON "type" string is read into the FormioType enum, so it has to match one of that
        /// enum's members.
        /// </summary>
        [JsonProperty("type")]
        public FormioType FormioType { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("validate")]
        public FormioValidateObject Validate { get; set; }

        [JsonProperty("placeholder")]
        public string Placeholder { get; set; }

        /// <summary>
        /// Columns and Components stay null when their key is absent, so code walking the tree must
        /// check for null before enumerating.
        /// </summary>
        [JsonProperty("columns")]
        public ICollection<FormioColumnObject> Columns { get; set; }

        [JsonProperty("components")]
        public ICollection<FormioComponentObject> Components { get; set; }

        #endregion
    }
}
