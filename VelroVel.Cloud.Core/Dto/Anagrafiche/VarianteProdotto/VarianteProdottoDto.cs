/*
 * A VarianteProdotto as read: Codice, Descrizione and an int Ordinamento, non-nullable ids of its
 * gruppo and livello with their descriptions, the livello's int Livello, and an optional decimal
 * CoefficienteMoltiplicativo.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto
{
    public class VarianteProdottoDto : BaseAziendaEntityDto
    {
		public string VarianteProdottoGruppoDescrizione { get; set; }
		public string VarianteProdottoLivelloDescrizione { get; set; }
		public int VarianteProdottoLivelloLivello { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public int Ordinamento { get; set; }
        public long VarianteProdottoGruppoId { get; set; }
        public long VarianteProdottoLivelloId { get; set; }
        public decimal? CoefficienteMoltiplicativo { get; set; }
    }
}
