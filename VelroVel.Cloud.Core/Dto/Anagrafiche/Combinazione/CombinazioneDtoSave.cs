/*
 * Save shape of a combination holding only the three flags. CombinazioneDescrizioneComposita
 * appears solely in CombinazioneDto.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Combinazione
{
    public class CombinazioneDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsRistorazioneDefinizionePrezzo { get; set; }
        public bool IsRistorazioneDefinizionePrezzoMassimo { get; set; }
        public bool IsRistorazioneDefinizioneQuantitaRicetta { get; set; }
    }
}
