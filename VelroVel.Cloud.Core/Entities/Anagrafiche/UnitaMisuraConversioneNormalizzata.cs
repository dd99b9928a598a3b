/*
 * Stores a conversion from one UnitaMisura to another through a multiplying coefficient. It can
 * optionally be limited to one Articolo and to a validity window, and it carries a flag for a
 * conversion that was not found.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class UnitaMisuraConversioneNormalizzata : BaseAziendaCodiceEntity
    {
        public virtual UnitaMisura UnitaMisuraDa { get; set; }
        public long UnitaMisuraDaId { get; set; }

        public virtual UnitaMisura UnitaMisuraA { get; set; }
        public long UnitaMisuraAId { get; set; }

        /// <summary>
        /// A non-nullable decimal, so a row whose coefficient is never set holds 0.
        /// </summary>
        public decimal CoefficienteMoltiplicativo { get; set; }

        public DateTime? DataOraInizioValidita { get; set; }
        public DateTime? DataOraFineValidita { get; set; }

        public virtual Articolo Articolo { get; set; }
        public long? ArticoloId { get; set; }

        public bool IsConversioneNonTrovata { get; set; }
    }
}
