/*
 * Entity VarianteProdotto under a required VarianteProdottoGruppo and VarianteProdottoLivello,
 * with an int Ordinamento. Its CoefficienteMoltiplicativo is nullable, so it stays null when unset
 * rather than reading as zero.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class VarianteProdotto : BaseAziendaAnagraficaEntity
    {
        public int Ordinamento { get; set; }
        public virtual VarianteProdottoGruppo VarianteProdottoGruppo { get; set; }
        public long VarianteProdottoGruppoId { get; set; }
        public virtual VarianteProdottoLivello VarianteProdottoLivello { get; set; }
        public long VarianteProdottoLivelloId { get; set; }
        public decimal? CoefficienteMoltiplicativo { get; set; }
    }
}
