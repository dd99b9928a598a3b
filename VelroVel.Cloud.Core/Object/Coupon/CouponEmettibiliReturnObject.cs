/*
 * General issuance result that combines the members of the specialised results (rule entity,
 * subject, friend data, discount settings, string snapshots and log) with progress and totals
 * data. That data covers missing transactions, available quantity, filtered quantity and amount
 * totals, a past discount amount, a currency id and the ids of partial issuance transactions.
 */
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponEmettibiliReturnObject
    {
        #region >> [REGION PROPRIETA']

        public Entities.Coupon.CouponRegola CouponRegola { get; set; }

        public long CouponRegolaId { get; set; }

        public FwkEnumeratori.TipoTransazioneEmissioneCouponType TipoTransazioneEmissioneCouponType { get; set; }

        /// <summary>
        /// This is a plain int, so it reads 0 when never set.
        /// </summary>
        public int NumeroTransazioniMancanti { get; set; }
        public long? SoggettoId { get; set; }

        /// <summary>
        /// This is nullable, unlike the totals below, so "no available quantity known" stays
        /// distinct from zero.
        /// </summary>
        public decimal? QtaDisponibile { get; set; }

        /// <summary>
        /// These totals are non-nullable decimals that default to 0, so an unset total reads as
        /// zero, not as missing.
        /// </summary>
        public decimal QuantitaTotaleTransazioneFiltrato { get; set; }
        public decimal ImportoTotaleTransazioneFiltrato { get; set; }
        public decimal ImportoScontoSulTransatoPregresso { get; set; }

        public long? ValutaImportoId { get; set; }

        public string CouponRegolaJson { get; set; }
        public string InputObjectJson { get; set; }

        public string Log { get; set; }

        public TipoScontoCouponType TipoScontoCouponType { get; set; }

        public decimal? ScontoPercentuale { get; set; }

        public decimal? ScontoAValore { get; set; }

        public long? ValutaScontoAValoreId { get; set; }
        public long? SoggettoAmicoId { get; set; }
        public bool IsSoggettoPortatoreDiAmico { get; set; }
        /// <summary>
        /// The list is initialised empty, so ids can be added without a null check; it is null only
        /// if something reassigns it.
        /// </summary>
        public List<long> CouponTransazioneEmissioneParzialiIds { get; set; } = new List<long>();
        #endregion
    }
}
