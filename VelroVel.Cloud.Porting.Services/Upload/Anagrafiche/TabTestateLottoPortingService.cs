/*
 * Maps tabTestateLotto rows, keyed by ID, to cloud lot DTOs.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Lotto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I lotti (tabTestateLotto), con il loro codice.
    /// </summary>
    public class TabTestateLottoPortingService : BaseUploadPortingService<LottoDtoSave, LottoDtoSave, LottoDto>
    {
        public TabTestateLottoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateLotto";

        /// <summary>
        /// There is no ColonneDto override, so this service adds no computed columns, unlike most
        /// sibling services.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new[] { "ID" };
    }
}
