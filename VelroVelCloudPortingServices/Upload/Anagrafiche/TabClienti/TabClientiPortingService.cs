using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti
{
    /// <summary>
    /// I clienti (tabClienti), soggetti con il loro indirizzo nel cloud.
    /// </summary>
    public class TabClientiPortingService : BaseUploadPortingService<SoggettoDtoSaveObject, SoggettoDtoSaveObject, SoggettoDtoObject>
    {
        public TabClientiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabClienti";

        protected override string[] ChiaviTabellaDue => new[] { "IdCliente" };
    }
}
