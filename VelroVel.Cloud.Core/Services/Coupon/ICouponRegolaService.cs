/*
 * Declares the coupon rule service in three groups: listing which rules can issue coupons for each
 * coupon type, issuing a coupon of that type, and redeeming coupons. Each of the seven types
 * (spesa, registrazione, porta un amico, automazione, manuale, fidelity, gift card) has a matching
 * Emettibili and Emetti pair that takes the same input object. Every Emetti method returns one
 * CouponReturnObject, while each Emettibili method returns a list of type-specific return objects.
 */
namespace VelroVel.Cloud.Core.Services.Coupon
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.Coupon;
    using VelroVel.Cloud.Core.Object;
    using VelroVel.Cloud.Core.Object.Coupon;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Builds on IBaseAziendaCodiceEntityService, not on the IBaseAziendaService used by the two
    /// filter services.
    /// </summary>
    public interface ICouponRegolaService : IBaseAziendaCodiceEntityService<CouponRegola>
    {
        //Regole Coupon Emettibili
        Task<List<CouponEmettibiliSpesaReturnObject>> CouponEmettibiliDaTipoCouponSpesaAsync(CouponEmettibiliSpesaObject inputObject);

        Task<List<CouponEmettibiliRegistrazioneReturnObject>> CouponEmettibiliDaTipoCouponRegistrazioneAsync(CouponEmettibiliRegistrazioneObject inputObject);

        Task<List<CouponEmettibiliPortaUnAmicoReturnObject>> CouponEmettibiliDaTipoCouponPortaUnAmicoAsync(CouponEmettibiliPortaUnAmicoObject inputObject);

        Task<List<CouponEmettibiliAutomazioneReturnObject>> CouponEmettibiliDaTipoCouponAutomazioneAsync(CouponEmettibiliAutomazioneObject inputObject);

        Task<List<CouponEmettibiliManualeReturnObject>> CouponEmettibiliDaTipoCouponManualeAsync(CouponEmettibiliManualeObject inputObject);

        /// <summary>
        /// Fidelity has no input or return types of its own and reuses the manuale ones.
        /// </summary>
        Task<List<CouponEmettibiliManualeReturnObject>> CouponEmettibiliDaTipoCouponFidelityAsync(CouponEmettibiliManualeObject inputObject);

        Task<List<CouponEmettibiliGiftCardReturnObject>> CouponEmettibiliDaTipoCouponGiftCardAsync(CouponEmettibiliGiftCardObject inputObject);

        //Emissione Coupon
        Task<CouponReturnObject> EmettiCouponDiTipoSpesaAsync(CouponEmettibiliSpesaObject inputObject);

        Task<CouponReturnObject> EmettiCouponDiTipoRegistrazioneAsync(CouponEmettibiliRegistrazioneObject inputObject);

        Task<CouponReturnObject> EmettiCouponDiTipoPortaUnAmicoAsync(CouponEmettibiliPortaUnAmicoObject inputObject);

        Task<CouponReturnObject> EmettiCouponDiTipoAutomazioneAsync(CouponEmettibiliAutomazioneObject inputObject);

        Task<CouponReturnObject> EmettiCouponDiTipoManualeAsync(CouponEmettibiliManualeObject inputObject);

        /// <summary>
        /// Like its Emettibili counterpart, fidelity issuing takes a CouponEmettibiliManualeObject.
        /// </summary>
        Task<CouponReturnObject> EmettiCouponDiTipoFidelityAsync(CouponEmettibiliManualeObject inputObject);

        Task<CouponReturnObject> EmettiCouponDiTipoGiftCardAsync(CouponEmettibiliGiftCardObject inputObject);

        //Riscossione Coupon
        Task<List<CouponRiscossioneReturnObject>> RiscossioneCouponAsync(CouponRiscossioneObject inputObject);

        Task AggiornamentoSelettivoAsync(AggiornaCouponRegolaObject aggiornaCouponRegolaObject);

        /// <summary>
        /// Uses the same CouponRiscossioneObject input as RiscossioneCouponAsync but returns
        /// CouponConMotivazioneObject entries. isSoloCouponRiscuotibili defaults to true.
        /// </summary>
        Task<List<CouponConMotivazioneObject>> CouponRiscuotibiliAsync(CouponRiscossioneObject inputObject, bool isSoloCouponRiscuotibili = true);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
