using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate dei movimenti di magazzino (tabTestateMagazzino).
    /// </summary>
    public class TabTestateMagazzinoPortingService : BaseUploadPortingService<MovimentoMagazzinoDtoSave, MovimentoMagazzinoDtoSave, MovimentoMagazzinoDto>
    {
        public TabTestateMagazzinoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateMagazzino";

        protected override string[] ChiaviTabellaDue => new[] { "IdTestata" };
    }
}
