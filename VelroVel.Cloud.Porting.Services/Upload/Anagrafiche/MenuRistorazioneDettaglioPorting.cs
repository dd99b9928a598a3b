using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneDettaglio;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un dettaglio di un menu della ristorazione del cloud.
    /// </summary>
    public class MenuRistorazioneDettaglioPorting
    {
        public MenuRistorazioneDettaglioDto MenuRistorazioneDettaglioDto { get; set; }
    }
}
