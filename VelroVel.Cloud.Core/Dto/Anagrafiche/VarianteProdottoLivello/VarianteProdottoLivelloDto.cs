/*
 * A VarianteProdottoLivello as read: Codice, Descrizione, an int Livello and three Ristorazione
 * flags for prezzo, prezzo massimo and quantità ricetta, each false unless set.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdottoLivello
{
    public class VarianteProdottoLivelloDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public int Livello { get; set; }
        public bool IsRistorazioneDefinizionePrezzo { get; set; }
        public bool IsRistorazioneDefinizionePrezzoMassimo { get; set; }
        public bool IsRistorazioneDefinizioneQuantitaRicetta { get; set; }
    }
}
