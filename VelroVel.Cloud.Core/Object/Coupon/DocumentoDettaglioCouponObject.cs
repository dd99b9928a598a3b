/*
 * Minimal document view for coupon calculation: a currency id plus detail rows, each with a
 * product id, discounted taxed line total, quantity and two flags. The constructor starts with an
 * empty detail list, so the list is never null unless reassigned.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    public class DocumentoDettaglioCouponObject
    {
        public long? ProdottoId { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal Quantita { get; set; }
        public bool IsEscludiDaConteggioCoupon { get; set; }
        public bool IsPromozionato { get; set; }
    }
    public class DocumentoCouponObject
    {
        public DocumentoCouponObject()
        {
            DocumentoDettagli = new List<DocumentoDettaglioCouponObject>();
        }
        public long ValutaId { get; set; }
        public List<DocumentoDettaglioCouponObject> DocumentoDettagli { get; set; }
    }
}
