/*
 * Maps staff attendance rows of tabPersonale_Presenze, keyed by id, to Presenza DTOs for upload.
 */
using VelroVel.Cloud.Core.Dto.Presenze.Presenza;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le presenze del personale (tabPersonale_Presenze).
    /// </summary>
    public class TabPersonalePresenzePortingService : BaseUploadPortingService<PresenzaDtoSave, PresenzaDtoSave, PresenzaDto>
    {
        public TabPersonalePresenzePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPersonale_Presenze";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// Codice is the row's own id as text; any int fits in 20 characters. SoggettoId resolves
        /// through tabPersonale by matching its Id to IdPersonale.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            "CAST(t.id AS nvarchar(20)) AS Codice",
            DocumentiDue.Rif("SoggettoId", "tabPersonale", "Id", "IdPersonale"));
    }
}
