/*
 * One conversion row of a ValutaGiornale as read: non-nullable ValutaGiornaleId, ValutaDaId and
 * ValutaAId, a decimal CoefficienteMoltiplicativo, and description strings for ValutaDa and
 * ValutaA.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornaleConversione
{
    public class ValutaGiornaleConversioneDto : BaseAziendaEntityDto
    {
		public string ValutaDaDescrizione { get; set; }
		public string ValutaADescrizione { get; set; }
        public long ValutaGiornaleId { get; set; }
        public long ValutaDaId { get; set; }
        public long ValutaAId { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
    }
}
