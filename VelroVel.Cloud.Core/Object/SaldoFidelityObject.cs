using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Fidelity;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Result of a fidelity balance calculation. Balances are kept per initiative and split into
    /// the stored balance, the part coming from the document, and the total. Each list starts empty
    /// so consumers can add or iterate without null checks.
    /// </summary>
    public class SaldoFidelityObject
    {

        /// <summary>
        /// Initializes every list except the two id lists, which are initialized at their own
        /// declarations.
        /// </summary>
        public SaldoFidelityObject()
        {
            this.Premi = new List<PremioFidelityObject>();
            this.SaldoFidelity = new List<SaldoFidelityDettaglioObject>();
            this.SaldoFidelityDaDocumento = new List<SaldoFidelityDettaglioObject>();
            this.SaldoFidelityTotale = new List<SaldoFidelityDettaglioObject>();
            this.FidelityTransazioni = new List<FidelityTransazione>();
            this.PremiSuccessivi = new List<PremioFidelityObject>();
        }

        /// <summary>
        /// Ids dei premi non riscuotibili
        /// </summary>
        public List<Int64> PremiNonRiscuotibiliIds { get; set; } = new List<Int64>();

        /// <summary>
        /// Ids delle regole coupon non riscuotibili
        /// </summary>
        public List<Int64> CouponRegoleNonRiscuotibiliIds { get; set; } = new List<Int64>();

        /// <summary>
        /// Fidelity
        /// </summary>
        public Fidelity Fidelity { get; set; }

        /// <summary>
        /// Fidelity figlia
        /// </summary>
        public Fidelity FidelityFiglia { get; set; }

        /// <summary>
        /// Premi raggiunti
        /// </summary>
        public List<PremioFidelityObject> Premi { get; set; }

        /// <summary>
        /// premi successivi rispetto a quelli raggiunti
        /// </summary>
        public List<PremioFidelityObject> PremiSuccessivi { get; set; }

        /// <summary>
        /// Saldo fidelity con fidelity iniziativa
        /// </summary>
        public List<SaldoFidelityDettaglioObject> SaldoFidelity { get; set; }

        /// <summary>
        /// Saldo fidelity da documento
        /// </summary>
        public List<SaldoFidelityDettaglioObject> SaldoFidelityDaDocumento { get; set; }

        /// <summary>
        /// Saldo fidelity totale
        /// </summary>
        public List<SaldoFidelityDettaglioObject> SaldoFidelityTotale { get; set; }

        /// <summary>
        /// Fidelity esclusioni documenti
        /// </summary>
        public List<FidelityTransazione> FidelityTransazioni { get; set; }

        /// <summary>
        /// Flag utilizzato per capire se escludere o meno le righe transazione fidelity che contengono le assegnazioni punti da documento
        /// </summary>
        public Boolean IsFidelityConsideraRigheTransazioneErogazionePremi { get; set; }
    }
}
