/*
 * Write payload for a menu rule: the read model's members minus the group description. Quantita is
 * required by type, while QuantitaMinima may be null.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneRegola
{
    public class MenuRistorazioneRegolaDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public long MenuRistorazioneId { get; set; }
        public long CategoriaGruppoId { get; set; }
        public decimal Quantita { get; set; }
        public int OrdinamentoDeliveryPartner { get; set; }
        public decimal? QuantitaMinima { get; set; }

        public MenuRistorazioneRegolaDtoSave()
        {
        }
    }
}
