/*
 * Maps the digital receipts of tabTestateScontriniDigitali, keyed by idTestata, to ScontrinoRt
 * DTOs.
 */
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoRt;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Gli scontrini digitali del registratore telematico (tabTestateScontriniDigitali), legati alla testata dello scontrino.
    /// </summary>
    public class TabTestateScontriniDigitaliPortingService : BaseUploadPortingService<ScontrinoRtDtoSave, ScontrinoRtDtoSave, ScontrinoRtDto>
    {
        public TabTestateScontriniDigitaliPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateScontriniDigitali";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        /// <summary>
        /// The digital receipt shares idTestata with its scontrino, so ScontrinoId is found by
        /// matching the same id in tabTestateScontrini.
        /// </summary>
        protected override string ColonneDto => DocumentiDue.Rif("ScontrinoId", "tabTestateScontrini", "idTestata", "idTestata");
    }
}
