using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoLegame;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti
{
    /// <summary>
    /// Un soggetto da salvare nel cloud con il suo indirizzo e, dove c'è, il legame al suo agente.
    /// </summary>
    public class SoggettoDtoSaveObject
    {
        public SoggettoDtoSave SoggettoDtoSave { get; set; }
        public SoggettoIndirizzoDtoSave SoggettoIndirizzoDtoSave { get; set; }
        public SoggettoLegameDtoSave SoggettoLegameDtoSave { get; set; }
    }
}
