/*
 * Represents one filter condition: a property id, an IOperation, up to two untyped values and a
 * connector. IXmlSerializable lets it be written to and read from XML, and Validate checks its
 * contents.
 */
using System.Xml.Serialization;

namespace VelroVel.Cloud.Core.ExpressionBuilder.Interfaces
{
    public interface IFilterStatement : IXmlSerializable
    {
        FwkEnumeratori.SearchConnectorType Connector { get; set; }
        string PropertyId { get; set; }
        IOperation Operation { get; set; }
        object Value { get; set; }
        object Value2 { get; set; }

        void Validate();
    }
}
