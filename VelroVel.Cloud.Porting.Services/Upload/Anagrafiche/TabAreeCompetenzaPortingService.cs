/*
 * Maps the competence areas of DUE (tabAreeCompetenza) to cloud area DTOs, one row per single id
 * key, with nothing beyond the table, key and column settings of the base service.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.AreaCompetenza;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le aree di competenza (tabAreeCompetenza).
    /// </summary>
    public class TabAreeCompetenzaPortingService : BaseUploadPortingService<AreaCompetenzaDtoSave, AreaCompetenzaDtoSave, AreaCompetenzaDto>
    {
        public TabAreeCompetenzaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabAreeCompetenza";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// The numeric id is cast to text so that it can serve as the Codice column.
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice";
    }
}
