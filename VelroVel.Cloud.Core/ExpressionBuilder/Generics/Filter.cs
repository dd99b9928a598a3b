/*
 * Declares an empty generic class whose type argument must be a reference type.
 */
namespace VelroVel.Cloud.Core.ExpressionBuilder.Generics
{
    public class Filter<T> where T : class
    {
    }
}
