using VelroVel.Cloud.Core.Dto.Documenti.Fattura;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate delle fatture (tabTestateFatture).
    /// </summary>
    public class TabTestateFatturePortingService : BaseUploadPortingService<FatturaDtoSave, FatturaDtoSave, FatturaDto>
    {
        public TabTestateFatturePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateFatture";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };
    }
}
