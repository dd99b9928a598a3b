/*
 * Read model for a menu rule tying MenuRistorazioneId to a CategoriaGruppoId with a quantity, an
 * optional minimum and an ordering value, plus the group description.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneRegola
{
    public class MenuRistorazioneRegolaDto : Base.BaseAziendaEntityDto
    {
        public string CategoriaGruppoDescrizione { get; set; }

        public long MenuRistorazioneId { get; set; }
        public long CategoriaGruppoId { get; set; }
        public decimal Quantita { get; set; }
        public int OrdinamentoDeliveryPartner { get; set; }
        public decimal? QuantitaMinima { get; set; }

        public MenuRistorazioneRegolaDto()
        {
        }
    }
}
