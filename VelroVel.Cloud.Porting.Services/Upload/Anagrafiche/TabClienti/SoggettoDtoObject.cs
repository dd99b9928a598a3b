using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti
{
    /// <summary>
    /// Un soggetto del cloud con il suo indirizzo.
    /// </summary>
    public class SoggettoDtoObject
    {
        public SoggettoDto SoggettoDto { get; set; }
        public SoggettoIndirizzoDto SoggettoIndirizzoDto { get; set; }
    }
}
