using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoTrasporto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I dati di trasporto dei DDT (tabInfoDDT), uno per testata di magazzino.
    /// </summary>
    public class TabInfoDdtPortingService : BaseUploadPortingService<MovimentoMagazzinoTrasportoDtoSave, MovimentoMagazzinoTrasportoDtoSave, MovimentoMagazzinoTrasportoDto>
    {
        public TabInfoDdtPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabInfoDDT";

        protected override string[] ChiaviTabellaDue => new[] { "IdTestata" };
    }
}
