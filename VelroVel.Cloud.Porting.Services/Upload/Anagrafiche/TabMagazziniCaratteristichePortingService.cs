/*
 * Maps warehouse characteristic rows, keyed by id, to characteristic save DTOs, adding only a text
 * code.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CaratteristicaMagazzino;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le caratteristiche dei magazzini (tabMagazziniCaratteristiche).
    /// </summary>
    public class TabMagazziniCaratteristichePortingService : BaseUploadPortingService<CaratteristicaMagazzinoDtoSave, CaratteristicaMagazzinoDtoSave, CaratteristicaMagazzinoDto>
    {
        public TabMagazziniCaratteristichePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabMagazziniCaratteristiche";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// Codice is the row id as text, so id 12 becomes "12".
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice";
    }
}
