/*
 * Describes one prize. It holds the rule behind it, the article and coupon rule it refers to, its
 * storno and minimum amounts, the document amount, the currency and an IsPremioRaggiunto flag.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta;
using VelroVel.Cloud.Core.Dto.Coupon.CouponRegola;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegola;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class PremioFidelityObjectDto
    {
        public FidelityRegolaDto FidelityRegolaDto { get; set; }
        public ArticoloDto ArticoloPremioDto { get; set; }
        public CouponRegolaDto CouponRegolaDto { get; set; }
        /// <summary>
        /// Nullable, like the matching FidelityRegolaDto fields.
        /// </summary>
        public decimal? PuntiStorno { get; set; }
        public decimal? ImportoStorno { get; set; }
        public decimal? ImportoMinimoErogazionePremio { get; set; }
        public decimal? ImportoDocumento { get; set; }
        public bool IsPremioRaggiunto { get; set; }
        public ValutaDto ValutaDto { get; set; }
    }
}
