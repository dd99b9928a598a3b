using System;

namespace VelroVel.Cloud.Core.Object {
    /// <summary>
    /// Pairs the code and the description of a commercial module to be activated or reactivated.
    /// </summary>
    public class ModuloCommercialeBootstrapObject {
        /// <summary>
        /// Codice del modulo da riattivare/attivare
        /// </summary>
        public string CodiceModuloCommerciale { get; set; }

        /// <summary>
        /// Descrizione del modulo da riattivare/attivare
        /// </summary>
        public string DescrizioneModuloCommerciale { get; set; }
    }
}
