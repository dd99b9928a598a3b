/*
 * Input for an amount calculation. It holds the quantity, a gross or net unit price, the tax
 * percentage, flags for sale price and starting from the gross price, four discount slots and the
 * discount type.
 */
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Object.Importo
{
    public class ImportoObject
    {
        public bool IsPrezzoVendita { get; set; }

        public bool IsCalcolaPartendoDaPrezzoLordo { get; set; }

        public decimal Quantita { get; set; }

        /// <summary>
        /// Both prices are nullable, so only one of them needs to be supplied.
        /// </summary>
        public decimal? PrezzoLordo { get; set; }

        public decimal? PrezzoImponibile { get; set; }

        public decimal ImpostaPercentuale { get; set; }

        #region >> [REGION PROPRIETA']

        /// <summary>
        /// The list starts with four zero entries rather than being empty, so four slots exist by
        /// default.
        /// </summary>
        public List<decimal> Sconti { get; set; } = new List<decimal>() { 0, 0, 0, 0 };

        /// <summary>
        /// The discount type defaults to ScontoType.Sconto when it is not set.
        /// </summary>
        public ScontoType ScontoType { get; set; } = ScontoType.Sconto;

        #endregion
    }
}
