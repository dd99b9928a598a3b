/*
 * Save input for a VarianteProdotto: Ordinamento, non-nullable VarianteProdottoGruppoId and
 * VarianteProdottoLivelloId, and a nullable CoefficienteMoltiplicativo, without the read shape's
 * description strings.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto
{
    public class VarianteProdottoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public int Ordinamento { get; set; }
        public long VarianteProdottoGruppoId { get; set; }
        public long VarianteProdottoLivelloId { get; set; }
        public decimal? CoefficienteMoltiplicativo { get; set; }
    }
}
