using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un menu della ristorazione da salvare nel cloud con i suoi oggetti grafici, uno per tipo di dispositivo.
    /// </summary>
    public class MenuRistorazionePortingSave
    {
        public MenuRistorazioneDtoSave MenuRistorazioneDtoSave { get; set; }
        public IEnumerable<OggettoGraficoDtoSave> OggettiGraficiDtoSave { get; set; }
    }
}
