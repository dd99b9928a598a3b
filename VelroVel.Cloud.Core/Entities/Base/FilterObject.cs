/*
 * Describes one filter condition: an Order number, a field name, an operator and up to two values
 * kept as strings. It also holds an optional connector and flags that mark the start and end of a
 * group.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class FilterObject
    {
        public int Order { get; set; }
        public string FieldName { get; set; }
        public SearchOperatorType SearchOperator { get; set; }
        public string FieldValue1 { get; set; }
        public string FieldValue2 { get; set; }
        public SearchConnectorType? SearchConnector { get; set; }
        public bool IsStartGroup { get; set; }
        public bool IsEndGroup { get; set; }
    }
}
