/*
 * Result of confirming a fidelity transaction: the Fidelity and FidelityFiglia entities, balance
 * details before and after, prizes collected, and ids of prizes and coupon-rule prizes not
 * collected.
 */
using VelroVel.Cloud.Core.Entities.Fidelity;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class ConfermaTransazioneFidelityOutputObject
    {
        public Entities.Fidelity.Fidelity Fidelity { get; set; }
        public Entities.Fidelity.Fidelity FidelityFiglia { get; set; }
        public List<SaldoFidelityDettaglioObject> SaldoFidelityPrima { get; set; }
        public List<SaldoFidelityDettaglioObject> SaldoFidelity { get; set; }
        public List<PremioFidelityObject> PremiRiscossi { get; set; }
        public List<long> PremiNonRiscossiIds { get; set; }
        public List<long> CouponRegolePremiNonRiscossiIds { get; set; }

        /// <summary>
        /// The constructor sets four lists to empty. CouponRegolePremiNonRiscossiIds is left null,
        /// so callers must check it before enumerating.
        /// </summary>
        public ConfermaTransazioneFidelityOutputObject()
        {
            PremiRiscossi = new List<PremioFidelityObject>();
            PremiNonRiscossiIds = new List<long>();
            SaldoFidelityPrima = new List<SaldoFidelityDettaglioObject>();
            SaldoFidelity = new List<SaldoFidelityDettaglioObject>();
        }
    }
}
