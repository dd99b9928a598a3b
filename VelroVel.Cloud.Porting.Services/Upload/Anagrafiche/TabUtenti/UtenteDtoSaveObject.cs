using VelroVel.Cloud.Core.Dto.Abilitazione.Utente;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabUtenti
{
    /// <summary>
    /// Un utente da salvare nel cloud con il suo soggetto, che il rest service cerca per nome o crea.
    /// </summary>
    public class UtenteDtoSaveObject
    {
        public UtenteDtoSave UtenteDtoSave { get; set; }
        public SoggettoDtoSave SoggettoDtoSave { get; set; }
    }
}
