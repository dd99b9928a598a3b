/*
 * Maps tabStagione_Periodicita rows to cloud season-period DTOs, identifying each row only by its
 * text value.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.StagionePeriodo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I periodi delle stagioni (tabStagione_Periodicita), per codice.
    /// </summary>
    public class TabStagionePeriodicitaPortingService : BaseUploadPortingService<StagionePeriodoDtoSave, StagionePeriodoDtoSave, StagionePeriodoDto>
    {
        public TabStagionePeriodicitaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabStagione_Periodicita";

        /// <summary>
        /// The empty numeric key list leaves the string column Stagione_Periodicita as the only
        /// key. That column is also what ColonneDto sends as Codice.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new string[0];

        protected override string ChiaveStringTabellaDue => "Stagione_Periodicita";

        protected override string ColonneDto => "t.Stagione_Periodicita AS Codice";
    }
}
