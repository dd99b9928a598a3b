using VelroVel.Cloud.Core.Dto.Abilitazione.Utente;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabUtenti
{
    /// <summary>
    /// Un utente del cloud con il suo soggetto.
    /// </summary>
    public class UtenteDtoObject
    {
        public UtenteDto UtenteDto { get; set; }
        public SoggettoDto SoggettoDto { get; set; }
    }
}
