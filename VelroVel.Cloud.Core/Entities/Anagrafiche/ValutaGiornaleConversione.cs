/*
 * Row under a required ValutaGiornale linking a required ValutaDa and a required ValutaA by a
 * CoefficienteMoltiplicativo. Nothing here stops ValutaDa and ValutaA from being the same row.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ValutaGiornaleConversione : BaseAziendaEntity
    {
        public virtual ValutaGiornale ValutaGiornale { get; set; }
        public long ValutaGiornaleId { get; set; }

        public virtual Valuta ValutaDa { get; set; }
        public long ValutaDaId { get; set; }

        public virtual Valuta ValutaA { get; set; }
        public long ValutaAId { get; set; }

        public decimal CoefficienteMoltiplicativo { get; set; }
    }
}
