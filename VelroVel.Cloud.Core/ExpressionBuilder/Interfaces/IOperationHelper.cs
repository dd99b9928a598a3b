/*
 * Defines a registry of IOperation instances: it lists them, finds one by name and returns the set
 * supported for a given Type. It also loads extra operations, with one overload taking an
 * overloadExisting flag.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.ExpressionBuilder.Interfaces
{
    public interface IOperationHelper
    {
        IEnumerable<IOperation> Operations { get; }
        HashSet<IOperation> SupportedOperations(Type type);
        IOperation GetOperationByName(string operationName);
        void LoadOperations(List<IOperation> operations);
        void LoadOperations(List<IOperation> operations, bool overloadExisting);        
    }
}
