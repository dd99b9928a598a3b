/*
 * Carries a decimal ValoreMontate and a Log string together.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class MontanteFidelityObject
    {
        public decimal ValoreMontate { get; set; }
        public string Log { get; set; }
    }
}
