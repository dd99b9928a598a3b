using VelroVel.Cloud.Core.Dto.Anagrafiche.Destinazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Una destinazione da salvare nel cloud: la destinazione del cliente, il soggetto della sua ragione sociale e il suo
    /// indirizzo.
    /// </summary>
    public class SoggettoIndirizzoPortingSave
    {
        public DestinazioneDtoSave DestinazioneDtoSave { get; set; }
        public SoggettoDtoSave SoggettoDtoSave { get; set; }
        public SoggettoIndirizzoDtoSave SoggettoIndirizzoDtoSave { get; set; }
    }
}
