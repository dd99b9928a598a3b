/*
 * Plain pair of strings naming a field and its type, with no behaviour or validation.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Autocomplete
{
    /// <summary>
    /// TIPO CLASSE = COMPOSITE
    /// </summary>
    public class AutocompleteObject
    {
        public string FieldName { get; set; }
        public string FieldType { get; set; }
    }
}
