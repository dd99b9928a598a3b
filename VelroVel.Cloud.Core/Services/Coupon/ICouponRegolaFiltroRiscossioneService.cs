/*
 * Declares the coupon rule redemption-filter service, adding one combined delete-and-insert call
 * to the azienda-scoped entity service.
 */
namespace VelroVel.Cloud.Core.Services.Coupon
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.Coupon;
    using VelroVel.Cloud.Core.Object.Coupon;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Threading.Tasks;

    public interface ICouponRegolaFiltroRiscossioneService : IBaseAziendaService<CouponRegolaFiltroRiscossione>
    {    
        /// <summary>
        /// Takes a single DeleteInsertCouponRegolaFiltroRiscossioneObject and returns a bool
        /// outcome.
        /// </summary>
        Task<bool> DeleteInsertAsync(DeleteInsertCouponRegolaFiltroRiscossioneObject inputObject);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
