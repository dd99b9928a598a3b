using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Coupon;
using VelroVel.Cloud.Core.Entities.Fidelity;
using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Premio fidelity
    /// </summary>
    public class PremioFidelityObject
    {
        /// <summary>
        /// Regola fidelity
        /// </summary>
        public FidelityRegola FidelityRegola { get; set; }

        /// <summary>
        /// Articolo premio
        /// </summary>
        public Articolo ArticoloPremio { get; set; }

        /// <summary>
        /// Regola del coupon
        /// </summary>
        public CouponRegola CouponRegola { get; set; }

        /// <summary>
        /// Punti da stornare
        /// </summary>
        public Nullable<Decimal> PuntiStorno { get; set; }

        /// <summary>
        /// Importo da stornare
        /// </summary>
        public Nullable<Decimal> ImportoStorno { get; set; }

        /// <summary>
        /// Importo minimo per l'erogazione del premio
        /// </summary>
        public Nullable<Decimal> ImportoMinimoErogazionePremio { get; set; }

        /// <summary>
        /// Importo del documento
        /// </summary>
        public Nullable<Decimal> ImportoDocumento { get; set; }

        /// <summary>
        /// Indica se il premio è stato raggiunto
        /// </summary>
        public Boolean IsPremioRaggiunto { get; set; }

        /// <summary>
        /// Valuta
        /// </summary>
        public Valuta Valuta { get; set; }
    }
}
