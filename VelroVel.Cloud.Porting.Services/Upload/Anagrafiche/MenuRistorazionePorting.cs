using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un menu della ristorazione del cloud con i suoi oggetti grafici.
    /// </summary>
    public class MenuRistorazionePorting
    {
        public MenuRistorazioneDto MenuRistorazioneDto { get; set; }
        public List<OggettoGraficoDto> OggettiGraficiDto { get; set; }
    }
}
