/*
 * Maps TabTipoListini rows, keyed by the integer IdListino, to cloud price-list DTOs.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Listino;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I listini (TabTipoListini).
    /// </summary>
    public class TabTipoListiniPortingService : BaseUploadPortingService<ListinoDtoSave, ListinoDtoSave, ListinoDto>
    {
        public TabTipoListiniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "TabTipoListini";

        protected override string[] ChiaviTabellaDue => new[] { "IdListino" };

        /// <summary>
        /// Codice is the numeric IdListino cast to text, so IdListino 3 becomes "3".
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdListino AS nvarchar(20)) AS Codice";
    }
}
