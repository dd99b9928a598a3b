/*
 * Preset value offered for one DatoUlteriore field, with an IsPredefinito flag and the same long,
 * decimal, bit and date slots as a stored value; the bit slot is non-nullable and false by
 * default.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreValorePredefinito
{
    public class DatoUlterioreValorePredefinitoDto : Base.BaseAziendaEntityDto
    {
        public string DatoUlterioreDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long DatoUlterioreId { get; set; }
        public bool IsPredefinito { get; set; }
        public long? ValoreLong { get; set; }
        public decimal? ValoreDecimal { get; set; }
        public bool ValoreBit { get; set; }
        public DateTime? ValoreDatetime { get; set; }
    }
}
