/*
 * Maps each table row to a position of fixed type 2 whose parent is the position of its room.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I tavoli (PIZ_tabTavoli), posizioni nella loro sala.
    /// </summary>
    public class PIZTabTavoliPortingService : BaseUploadPortingService<PosizioneDtoSave, PosizioneDtoSave, PosizioneDto>
    {
        public PIZTabTavoliPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabTavoli";

        protected override string[] ChiaviTabellaDue => new[] { "idTavolo" };

        /// <summary>
        /// The room lookup has no ISNULL, so a room that is not in the cloud leaves
        /// PosizionePadreId NULL.
        /// </summary>
        protected override string ColonneDto => "CAST(t.idTavolo AS nvarchar(20)) AS Codice, CAST(2 AS int) AS PosizioneType, (SELECT IdCloud FROM PIZ_tabSale WHERE idSala = t.idSala) AS PosizionePadreId";
    }
}
