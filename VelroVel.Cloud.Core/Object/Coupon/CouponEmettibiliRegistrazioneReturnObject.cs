/*
 * Result of registration issuance, with the same members as the automated result: rule entity and
 * id, transaction type, subject, string snapshots, log and discount settings.
 */
namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponEmettibiliRegistrazioneReturnObject
    {
        #region >> [REGION PROPRIETA']

        public Entities.Coupon.CouponRegola CouponRegola { get; set; }

        public long CouponRegolaId { get; set; }

        public FwkEnumeratori.TipoTransazioneEmissioneCouponType TipoTransazioneEmissioneCouponType { get; set; }

        public long? SoggettoId { get; set; }
        public string CouponRegolaJson { get; set; }
        public string InputObjectJson { get; set; }

        public string Log { get; set; }

        public FwkEnumeratori.TipoScontoCouponType TipoScontoCouponType { get; set; }

        /// <summary>
        /// Both discount values are nullable and get no default here. A consumer cannot assume
        /// either one holds a value.
        /// </summary>
        public decimal? ScontoPercentuale { get; set; }

        public decimal? ScontoAValore { get; set; }

        public long? ValutaScontoAValoreId { get; set; }

        #endregion
    }
}
