/*
 * Value of one DatoUlteriore field for an entity record, held in long, decimal, bit or date slots;
 * every slot except the bit slot is nullable, and the bit slot defaults to false.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreValore
{
    public class DatoUlterioreValoreDto : Base.BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long DatoUlterioreId { get; set; }
        public long EntitaId { get; set; }
        public long RecordId { get; set; }
        public long? ValoreLong { get; set; }
        public decimal? ValoreDecimal { get; set; }
        public bool ValoreBit { get; set; }
        public DateTime? ValoreDatetime { get; set; }
    }
}
