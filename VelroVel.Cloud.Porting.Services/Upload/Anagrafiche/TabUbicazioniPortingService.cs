/*
 * Maps tabUbicazioni rows, keyed by the integer IdUbicazione, to cloud location DTOs.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Ubicazione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le ubicazioni (tabUbicazioni).
    /// </summary>
    public class TabUbicazioniPortingService : BaseUploadPortingService<UbicazioneDtoSave, UbicazioneDtoSave, UbicazioneDto>
    {
        public TabUbicazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabUbicazioni";

        protected override string[] ChiaviTabellaDue => new[] { "IdUbicazione" };

        /// <summary>
        /// Codice is IdUbicazione cast to text, so IdUbicazione 12 becomes "12".
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdUbicazione AS nvarchar(20)) AS Codice";
    }
}
