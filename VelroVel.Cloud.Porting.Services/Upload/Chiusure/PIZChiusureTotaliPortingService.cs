/*
 * Gives the base upload service what it needs for PIZ_Chiusure_Totali rows keyed by ID, linking
 * each total to its closure header in the cloud.
 */
using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraTotale;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Chiusure
{
    /// <summary>
    /// I totali delle chiusure di cassa (PIZ_Chiusure_Totali).
    /// </summary>
    public class PIZChiusureTotaliPortingService : BaseUploadPortingService<ChiusuraTotaleDtoSave, ChiusuraTotaleDtoSave, ChiusuraTotaleDto>
    {
        public PIZChiusureTotaliPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_Chiusure_Totali";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Example: t.IdChiusura = 5 with header 5 missing, or with no IdCloud, gives ChiusuraId 0
        /// rather than NULL.
        /// </summary>
        protected override string ColonneDto => "ISNULL((SELECT IdCloud FROM PIZ_Chiusure_Testate WHERE ID = t.IdChiusura), 0) AS ChiusuraId";
    }
}
