using VelroVel.Cloud.Core.Entities.Coupon;
using System.ComponentModel.DataAnnotations;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class CouponEmettibiliSpesaObject
    {
        /// <summary>
        /// Nullable enum, so an omitted platform stays null instead of silently becoming the enum's
        /// default member.
        /// </summary>
        [Required]
        public FwkEnumeratori.PiattaformaEmissioneCouponType? PiattaformaEmissioneCouponType { get; set; } //Serve per capire le entità singole scrivere il log
        /// <summary>
        /// Nullable despite the attribute, so a missing subject can be told apart from id zero.
        /// </summary>
        [Required]
        public long? SoggettoId { get; set; }
        public long? MagazzinoId { get; set; }
        /// <summary>
        /// Without the document there are no lines or amounts to compute coupons from.
        /// </summary>
        public DocumentoCouponObject Documento { get; set; } //Indispensabile per calcolare i coupon da emettere
        //Se sono passati IDs, verranno utilizzati a livello di log e  per aggiungere la riga del log nella collection dell'entità (ex. riferimento primary)
        public long? ScontrinoId { get; set; }
        /// <summary>
        /// Each of these document ids is optional; any that is set ties the log entry to that
        /// document.
        /// </summary>
        public long? FatturaId { get; set; }
        public long? RicevutaId { get; set; }
        public long? PrecontoId { get; set; }
        public long? ScontrinoNonFiscaleId { get; set; }
    }
    public class QtaDisponibileSuperataObjectResult
    {
        /// <summary>
        /// When true, CouponInEccesso lists the coupons that exceed the available quantity.
        /// </summary>
        public bool IsQtaDisponibileSuperata { get; set; }
        /// <summary>
        /// Initialised empty, so callers can iterate it even when nothing was exceeded.
        /// </summary>
        public List<Entities.Coupon.Coupon> CouponInEccesso { get; set; } = new List<Entities.Coupon.Coupon>();
    }
}
