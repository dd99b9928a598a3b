/*
 * Read-side combination record: code, description, a composite description, and three restaurant
 * flags covering price, maximum price and recipe quantity.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Combinazione
{
    public class CombinazioneDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string CombinazioneDescrizioneComposita { get; set; }
        public bool IsRistorazioneDefinizionePrezzo { get; set; }
        public bool IsRistorazioneDefinizionePrezzoMassimo { get; set; }
        public bool IsRistorazioneDefinizioneQuantitaRicetta { get; set; }
    }
}
