/*
 * Maps TabProvenienza rows, keyed by the integer idProvenienza, to cloud source-of-origin DTOs.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.FonteProvenienza;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le provenienze (TabProvenienza), fonti di provenienza nel cloud.
    /// </summary>
    public class TabProvenienzaPortingService : BaseUploadPortingService<FonteProvenienzaDtoSave, FonteProvenienzaDtoSave, FonteProvenienzaDto>
    {
        public TabProvenienzaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "TabProvenienza";

        protected override string[] ChiaviTabellaDue => new[] { "idProvenienza" };

        /// <summary>
        /// The numeric key is cast to text and sent as Codice, so a row with idProvenienza 7 gets
        /// Codice "7".
        /// </summary>
        protected override string ColonneDto => "CAST(t.idProvenienza AS nvarchar(20)) AS Codice";
    }
}
