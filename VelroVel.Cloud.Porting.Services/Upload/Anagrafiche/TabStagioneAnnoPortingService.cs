/*
 * Maps tabStagione_Anno rows to cloud season-year DTOs, identifying each row only by its text
 * value.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.StagioneAnno;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le stagioni dell'anno (tabStagione_Anno), per codice.
    /// </summary>
    public class TabStagioneAnnoPortingService : BaseUploadPortingService<StagioneAnnoDtoSave, StagioneAnnoDtoSave, StagioneAnnoDto>
    {
        public TabStagioneAnnoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabStagione_Anno";

        /// <summary>
        /// There is no numeric key, so the string column Stagione_Anno alone identifies the row.
        /// The same value is sent as Codice.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new string[0];

        protected override string ChiaveStringTabellaDue => "Stagione_Anno";

        protected override string ColonneDto => "t.Stagione_Anno AS Codice";
    }
}
