/*
 * Save input for that conversion row, declaring no Codice or Descrizione, only the three
 * non-nullable ids and the decimal CoefficienteMoltiplicativo.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornaleConversione
{
    public class ValutaGiornaleConversioneDtoSave : BaseEntityDtoSave
    {
        public long ValutaGiornaleId { get; set; }
        public long ValutaDaId { get; set; }
        public long ValutaAId { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
    }
}
