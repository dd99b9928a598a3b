using VelroVel.Cloud.Core.Dto.Abilitazione.Utente;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabUtenti
{
    /// <summary>
    /// Gli utenti (tabUtenti).
    /// </summary>
    public class TabUtentiPortingService : BaseUploadPortingService<UtenteDtoSave, UtenteDtoSave, UtenteDto>
    {
        public TabUtentiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabUtenti";

        protected override string[] ChiaviTabellaDue => new[] { "IDUtente" };
    }
}
