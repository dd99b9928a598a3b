/*
 * Row linking UnitaMisuraDa to UnitaMisuraA by a CoefficienteMoltiplicativo, optionally narrowed
 * to one Articolo and to a validity window.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class UnitaMisuraConversione : BaseAziendaCodiceEntity
    {


        public virtual UnitaMisura UnitaMisuraDa { get; set; }
        public long UnitaMisuraDaId { get; set; }

        public virtual UnitaMisura UnitaMisuraA { get; set; }
        public long UnitaMisuraAId { get; set; }

        public decimal CoefficienteMoltiplicativo { get; set; }

        /// <summary>
        /// Both bounds are nullable, so either end of the window may be open, and nothing here
        /// checks that the start comes before the end.
        /// </summary>
        public DateTime? DataOraInizioValidita { get; set; }
        public DateTime? DataOraFineValidita { get; set; }

        public virtual Articolo Articolo { get; set; }
        public long? ArticoloId { get; set; }
    }
}
