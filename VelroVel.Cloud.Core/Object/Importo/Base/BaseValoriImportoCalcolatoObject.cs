/*
 * Shared base for computed amount values. It holds quantity, undiscounted unit prices, the
 * discount list and type, the tax percentage, discounted unit prices, totals for every discount
 * and tax combination, and the discount and tax portions of the final total. Derived classes add
 * no members, and the constructor gives each instance an empty discount list.
 */
using System;
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Object.Importo.Base
{
    public class BaseValoriImportoCalcolatoObject
    {
        #region >> [REGION COSTRUTTORI]

        /// <summary>
        /// The constructor is protected, so only derived classes can create an instance; each one
        /// starts with an empty Sconti list.
        /// </summary>
        protected BaseValoriImportoCalcolatoObject()
        {
            this.Sconti = new List<decimal>();
        }

        #endregion


        #region >> [REGION PROPRIETA']

        public decimal Quantita { get; set; }

        /// <summary>
        /// Only the two undiscounted unit prices are nullable. Every derived price and total is a
        /// plain decimal that reads 0 until set.
        /// </summary>
        public decimal? PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal? PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }

        /// <summary>
        /// This list starts empty, unlike the input ImportoObject, which starts with four zero
        /// entries.
        /// </summary>
        public List<decimal> Sconti { get; set; }

        public ScontoType ScontoType { get; set; }

        public decimal ImpostaPercentuale { get; set; }

        public decimal PrezzoUnitarioConScontoSenzaImposta { get; set; }

        public decimal PrezzoUnitarioConScontoConImposta { get; set; }

        public decimal TotaleImportoConScontoSenzaImposta { get; set; }

        public decimal TotaleImportoConScontoConImposta { get; set; }

        public decimal TotaleImportoSenzaScontoSenzaImposta { get; set; }

        public decimal TotaleImportoSenzaScontoConImposta { get; set; }

        /// <summary>
        /// These two split the discount and the tax out of the discounted, tax-inclusive total.
        /// </summary>
        public decimal ScontoSuTotaleImportoConScontoConImposta { get; set; }

        public decimal ImpostaSuTotaleImportoConScontoConImposta { get; set; }

        #endregion
    }
}
