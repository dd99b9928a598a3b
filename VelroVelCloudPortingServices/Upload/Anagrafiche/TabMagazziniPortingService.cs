using VelroVel.Cloud.Core.Dto.Anagrafiche.Magazzino;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I magazzini (tabMagazzini).
    /// </summary>
    public class TabMagazziniPortingService : BaseUploadPortingService<MagazzinoDtoSave, MagazzinoDtoSave, MagazzinoDto>
    {
        public TabMagazziniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabMagazzini";

        protected override string[] ChiaviTabellaDue => new[] { "IdMagazzino" };
    }
}
