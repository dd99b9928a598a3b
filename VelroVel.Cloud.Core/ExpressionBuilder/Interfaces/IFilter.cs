/*
 * Defines a fluent filter builder whose By overloads take a property id, a search operator, zero
 * to two values and optionally a connector. Each overload returns an IFilterStatementConnection,
 * whose And or Or gives back an IFilter so further By calls can be chained. Statements are held as
 * a sequence of groups of statements. StartGroup and Clear change that structure.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.ExpressionBuilder.Interfaces
{
    public interface IFilter
    {
        IFilter Group { get; }
        IEnumerable<IEnumerable<IFilterStatement>> Statements { get; }

        /// <summary>
        /// These overloads pass no value, so they fit operations whose NumberOfValues is 0.
        /// </summary>
        IFilterStatementConnection By(string propertyId, FwkEnumeratori.SearchOperatorType searchOperatorType);
        IFilterStatementConnection By(string propertyId, FwkEnumeratori.SearchOperatorType searchOperatorType, FwkEnumeratori.SearchConnectorType connector);

        /// <summary>
        /// The generic overloads carry a typed value; the ones that also take value2 fit operations
        /// whose NumberOfValues is 2.
        /// </summary>
        IFilterStatementConnection By<TPropertyType>(string propertyId, FwkEnumeratori.SearchOperatorType searchOperatorType,
            TPropertyType value);

        IFilterStatementConnection By<TPropertyType>(string propertyId, FwkEnumeratori.SearchOperatorType searchOperatorType,
            TPropertyType value, FwkEnumeratori.SearchConnectorType connector);

        IFilterStatementConnection By<TPropertyType>(string propertyId, FwkEnumeratori.SearchOperatorType searchOperatorType,
            TPropertyType value, TPropertyType value2);

        IFilterStatementConnection By<TPropertyType>(string propertyId, FwkEnumeratori.SearchOperatorType searchOperatorType,
            TPropertyType value, TPropertyType value2, FwkEnumeratori.SearchConnectorType connector);

        void StartGroup();
        void Clear();
    }
}
