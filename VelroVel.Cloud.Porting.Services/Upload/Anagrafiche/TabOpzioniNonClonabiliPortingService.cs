/*
 * Maps rows of options skipped by cloning to save DTOs. A row is identified only by its string key
 * ChiaveOpzione.
 */
using VelroVel.Cloud.Core.Dto.Due.TabOpzioniNonClonabili;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le opzioni di DUE che la clonazione salta (tabOpzioniNonClonabili), per chiave dell'opzione.
    /// </summary>
    public class TabOpzioniNonClonabiliPortingService : BaseUploadPortingService<TabOpzioniNonClonabiliDtoSave, TabOpzioniNonClonabiliDtoSave, TabOpzioniNonClonabiliDto>
    {
        public TabOpzioniNonClonabiliPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabOpzioniNonClonabili";

        /// <summary>
        /// The empty int-key list leaves ChiaveOpzione as the sole key.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new string[0];

        protected override string ChiaveStringTabellaDue => "ChiaveOpzione";
    }
}
