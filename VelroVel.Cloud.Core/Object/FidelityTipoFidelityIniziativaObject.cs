/*
 * Groups FidelityIniziativa entities under an optional FidelityTipoId. The list starts empty
 * rather than null.
 */
using VelroVel.Cloud.Core.Entities.Fidelity;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class FidelityTipoFidelityIniziativaObject
    {
        public long? FidelityTipoId { get; set; }
        public List<FidelityIniziativa> FidelitiesIniziative { get; set; } = new List<FidelityIniziativa>();
    }
}
