/*
 * Classifies types into bit flags that can be combined, so Nullable can be OR-ed with another
 * group: Number | Nullable is 2 + 16 = 18.
 */
using System;

namespace VelroVel.Cloud.Core.ExpressionBuilder.Common
{
    [Flags]
    public enum TypeGroup
    {
        Default = 0,
        Text = 1,
        Number = 2,
        Boolean = 4,
        Date = 8,
        Nullable = 16,
    }
}
