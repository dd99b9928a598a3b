/*
 * Maps shipping terms rows, keyed by ID, to save DTOs, adding only a text code.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.PortoSpedizione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I porti di spedizione (tabPortiSpedizione).
    /// </summary>
    public class TabPortiSpedizionePortingService : BaseUploadPortingService<PortoSpedizioneDtoSave, PortoSpedizioneDtoSave, PortoSpedizioneDto>
    {
        public TabPortiSpedizionePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPortiSpedizione";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Codice is the row ID as text, so ID 5 becomes "5".
        /// </summary>
        protected override string ColonneDto => "CAST(t.ID AS nvarchar(20)) AS Codice";
    }
}
