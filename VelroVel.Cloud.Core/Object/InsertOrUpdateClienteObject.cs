/*
 * Request to insert or update a customer. It carries the ClienteObject, a main and a secondary
 * address, a coupon platform type, a CodicePortaUnAmico, and a flag for matching existing
 * customers by email only.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class InsertOrUpdateClienteObject
    {
        public FwkEnumeratori.PiattaformaEmissioneCouponType PiattaformaEmissioneCouponType { get; set; }

        public string CodicePortaUnAmico { get; set; }

        public bool IsVerificaEsistenzaClienteSoloPerEmail { get; set; }

        public Cliente.ClienteObject ClienteToAdd { get; set; }
        public Cliente.ClienteIndirizzoObject IndirizzoClienteToAdd { get; set; }
        public Cliente.ClienteIndirizzoObject IndirizzoSecondarioClienteToAdd { get; set; }

    }
}
