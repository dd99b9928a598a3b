/*
 * Describes a comparison operation that builds a LINQ expression from a member access and up to
 * two constants. Metadata such as TypeGroup, SupportsLists and ExpectNullValues describes what the
 * operation accepts.
 */
using VelroVel.Cloud.Core.ExpressionBuilder.Common;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace VelroVel.Cloud.Core.ExpressionBuilder.Interfaces
{
    public interface IOperation
    {
        string Name { get; }
        TypeGroup TypeGroup { get; }
        /// <summary>
        /// Range(0, 2) limits NumberOfValues to zero, one or two values, matching the two constant
        /// parameters of GetExpression.
        /// </summary>
        [Range(0, 2)]
        int NumberOfValues { get; }
        bool Active { get; set; }
        bool SupportsLists { get; }
        bool ExpectNullValues { get; }

        Expression GetExpression(MemberExpression member, ConstantExpression constant1, ConstantExpression constant2);
        string ToString();
    }
}
