/*
 * A VarianteProdottoGruppo as read, holding just its Codice and Descrizione strings.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdottoGruppo
{
    public class VarianteProdottoGruppoDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
