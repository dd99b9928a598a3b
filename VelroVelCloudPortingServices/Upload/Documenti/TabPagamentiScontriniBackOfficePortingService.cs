using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamento;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// I pagamenti degli scontrini (tabPagamentiScontriniBackOffice).
    /// </summary>
    public class TabPagamentiScontriniBackOfficePortingService : BaseUploadPortingService<ScontrinoPagamentoDtoSave, ScontrinoPagamentoDtoSave, ScontrinoPagamentoDto>
    {
        public TabPagamentiScontriniBackOfficePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPagamentiScontriniBackOffice";

        protected override string[] ChiaviTabellaDue => new[] { "id" };
    }
}
