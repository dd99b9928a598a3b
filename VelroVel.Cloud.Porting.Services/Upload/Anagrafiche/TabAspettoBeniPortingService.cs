/*
 * Maps the aspects of goods in DUE (tabAspettoBeni) to cloud DTOs, one row per id key, using only
 * the table, key and column settings.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.AspettoBene;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Gli aspetti esteriori dei beni (tabAspettoBeni).
    /// </summary>
    public class TabAspettoBeniPortingService : BaseUploadPortingService<AspettoBeneDtoSave, AspettoBeneDtoSave, AspettoBeneDto>
    {
        public TabAspettoBeniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabAspettoBeni";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// The numeric id is cast to text so that it can serve as the Codice column.
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice";
    }
}
