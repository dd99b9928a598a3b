using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti
{
    /// <summary>
    /// Un soggetto da salvare nel cloud con il suo indirizzo.
    /// </summary>
    public class SoggettoDtoSaveObject
    {
        public SoggettoDtoSave SoggettoDtoSave { get; set; }
        public SoggettoIndirizzoDtoSave SoggettoIndirizzoDtoSave { get; set; }
    }
}
