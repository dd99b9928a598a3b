/*
 * Maps tabRegistrazioneIncassi rows, keyed by id, to cloud DTOs for the receipts of closing
 * registrations.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.RegistrazioneIncasso;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Gli incassi delle registrazioni di chiusura (tabRegistrazioneIncassi), con la loro valuta.
    /// </summary>
    public class TabRegistrazioneIncassiPortingService : BaseUploadPortingService<RegistrazioneIncassoDtoSave, RegistrazioneIncassoDtoSave, RegistrazioneIncassoDto>
    {
        public TabRegistrazioneIncassiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabRegistrazioneIncassi";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// Codice is the id as text. ValutaId is the IdCloud of the tabValute row with the same
        /// Valuta, and it stays NULL when nothing matches because no ISNULL wraps it.
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM tabValute WHERE Valuta = t.Valuta) AS ValutaId";
    }
}
