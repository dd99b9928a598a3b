/*
 * Links filter statements: And and Or each return an IFilter, so a fluent chain can continue.
 */
namespace VelroVel.Cloud.Core.ExpressionBuilder.Interfaces
{
    public interface IFilterStatementConnection
    {
        IFilter And { get; }
        IFilter Or { get; }
    }
}
