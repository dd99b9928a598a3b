/*
 * Treats two permission objects as equal when their CodiceEntita strings match and hashes on that
 * code, so sets and Distinct keep one object per code.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.Permesso
{
    public class PermessoObjectEqualityComparer : IEqualityComparer<PermessoObject>
    {
        public bool Equals(PermessoObject x, PermessoObject y)
        {
            return x.CodiceEntita == y.CodiceEntita;
        }

        public int GetHashCode(PermessoObject obj)
        {
            return obj.CodiceEntita.GetHashCode();
        }
    }
}
