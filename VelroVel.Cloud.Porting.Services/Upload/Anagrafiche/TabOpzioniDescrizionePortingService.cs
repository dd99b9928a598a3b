/*
 * Maps option description rows to save DTOs. A row is identified by its string key ChiaveOpzione
 * rather than by int keys.
 */
using VelroVel.Cloud.Core.Dto.Due.TabOpzioniDescrizione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le descrizioni delle opzioni di DUE (tabOpzioniDescrizione), per chiave dell'opzione.
    /// </summary>
    public class TabOpzioniDescrizionePortingService : BaseUploadPortingService<TabOpzioniDescrizioneDtoSave, TabOpzioniDescrizioneDtoSave, TabOpzioniDescrizioneDto>
    {
        public TabOpzioniDescrizionePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabOpzioniDescrizione";

        /// <summary>
        /// There are no int keys; ChiaveStringTabellaDue alone identifies the row.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new string[0];

        protected override string ChiaveStringTabellaDue => "ChiaveOpzione";
    }
}
