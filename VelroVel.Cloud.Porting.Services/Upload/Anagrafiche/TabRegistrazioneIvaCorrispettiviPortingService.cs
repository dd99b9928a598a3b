/*
 * Maps tabRegistrazioneIvaCorrispettivi rows, keyed by idRegistrazione, to cloud DTOs for the VAT
 * on the takings of closing registrations.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.RegistrazioneIvaCorrispettivo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// L'IVA dei corrispettivi delle registrazioni di chiusura (tabRegistrazioneIvaCorrispettivi), con la loro cassa.
    /// </summary>
    public class TabRegistrazioneIvaCorrispettiviPortingService : BaseUploadPortingService<RegistrazioneIvaCorrispettivoDtoSave, RegistrazioneIvaCorrispettivoDtoSave, RegistrazioneIvaCorrispettivoDto>
    {
        public TabRegistrazioneIvaCorrispettiviPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabRegistrazioneIvaCorrispettivi";

        protected override string[] ChiaviTabellaDue => new[] { "idRegistrazione" };

        /// <summary>
        /// Codice is idRegistrazione as text. CassaId is the IdCloud of the tabCasse row with the
        /// same IdCassa, and it is NULL when that row is missing or its IdCloud is NULL.
        /// </summary>
        protected override string ColonneDto => "CAST(t.idRegistrazione AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM tabCasse WHERE IdCassa = t.IdCassa) AS CassaId";
    }
}
