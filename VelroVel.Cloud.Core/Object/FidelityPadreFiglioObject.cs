/*
 * Holds a FidelityPadre entity and a FidelityFiglio entity together.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class FidelityPadreFiglioObject
    {
        public Entities.Fidelity.Fidelity FidelityPadre { get; set; }
        public Entities.Fidelity.Fidelity FidelityFiglio { get; set; }
    }
}
