/*
 * Save input for a VarianteProdottoLivello with the same Livello and three Ristorazione flags as
 * the read shape; the flags are independent, so several may be true.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdottoLivello
{
    public class VarianteProdottoLivelloDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public int Livello { get; set; }
        public bool IsRistorazioneDefinizionePrezzo { get; set; }
        public bool IsRistorazioneDefinizionePrezzoMassimo { get; set; }
        public bool IsRistorazioneDefinizioneQuantitaRicetta { get; set; }
    }
}
