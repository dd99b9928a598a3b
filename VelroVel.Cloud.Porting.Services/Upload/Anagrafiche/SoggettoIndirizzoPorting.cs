using VelroVel.Cloud.Core.Dto.Anagrafiche.Destinazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Una destinazione come il cloud la ha: la destinazione, il soggetto della sua ragione sociale e il suo indirizzo.
    /// </summary>
    public class SoggettoIndirizzoPorting
    {
        public DestinazioneDto DestinazioneDto { get; set; }
        public SoggettoDto SoggettoDto { get; set; }
        public SoggettoIndirizzoDto SoggettoIndirizzoDto { get; set; }
    }
}
