/*
 * Request describing a coupon issuance at a point of use. Platform, subject and warehouse are
 * nullable but marked [Required], so validation fails when any of them is absent. A manual code, a
 * document object and several optional document ids follow.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponEmettibiliObject
    {
        #region >> [REGION PROPRIETA']

        [Required]
        public PiattaformaEmissioneCouponType? PiattaformaEmissioneCouponType { get; set; }

        [Required]
        public long? SoggettoId { get; set; }

        [Required]
        public long? MagazzinoId { get; set; }

        public string CodiceCouponManuale { get; set; }
        public DocumentoCouponObject Documento { get; set; }
        /// <summary>
        /// There is one nullable id per document kind. The class neither requires any of them nor
        /// limits how many are set at once.
        /// </summary>
        public long? ScontrinoId { get; set; }
        public long? FatturaId { get; set; }
        public long? RicevutaId { get; set; }
        public long? PrecontoId { get; set; }
        public long? ScontrinoNonFiscaleId { get; set; }

        #endregion
    }
}
