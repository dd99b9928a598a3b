/*
 * Reports an optional decimal CreditoResiduo and a list of remaining counts keyed by MessageType
 * string; the list starts empty, so a response with none has zero entries.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.Sms
{
    public class CreditoResiduoSmsObjectResponse
    {
        public decimal? CreditoResiduo { get; set; }
        public List<CreditoResiduoSmsObject> SmsRimanenti { get; set; } = new List<CreditoResiduoSmsObject>();
    }

    public class CreditoResiduoSmsObject
    {
        public string MessageType { get; set; }
        public int QuantitaResidua { get; set; }
    }
}
