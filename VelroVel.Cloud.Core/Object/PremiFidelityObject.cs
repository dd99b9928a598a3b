using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Object che contiene la lsita dei premi fidelity sucessivi e dei premi raggiunti e quindi riscuotibili
    /// </summary>
    public class PremiFidelityObject
    {
        /// <summary>
        /// Premi fidelity successivi
        /// </summary>
        public List<PremioFidelityObject> PremiSuccessivi { get; set; } = new List<PremioFidelityObject>();

        /// <summary>
        /// Premi fidelity raggiunti
        /// </summary>
        public List<PremioFidelityObject> PremiRiscuotibili { get; set; } = new List<PremioFidelityObject>();
    }
}
