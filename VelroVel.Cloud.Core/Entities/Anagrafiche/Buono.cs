/*
 * Extends the base lookup entity with a tax-inclusive amount, an optional supplier and an optional
 * tax, a discount, a type and an optional validity window.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class Buono : BaseAziendaAnagraficaEntity
    {
        public decimal ImportoConImposta {  get; set; }

        public virtual Soggetto SoggettoFornitoreBuono { get; set; }

        public long? SoggettoFornitoreBuonoId { get; set; }

        public virtual Imposta Imposta { get; set; }

        public long? ImpostaId { get; set; }

        /// <summary>
        /// The discount is stored as text, not as a number.
        /// </summary>
        public string Sconto { get; set; }

        public BuonoType BuonoType { get; set; }
                 
        /// <summary>
        /// Both validity dates are nullable, so either end of the window can be left open.
        /// </summary>
        public DateTime? DataInizioValidita { get; set; }

        public DateTime? DataFineValidita { get; set; }

    }
}
