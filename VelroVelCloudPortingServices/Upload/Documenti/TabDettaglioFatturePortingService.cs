using VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe delle fatture (tabDettaglioFatture).
    /// </summary>
    public class TabDettaglioFatturePortingService : BaseUploadPortingService<FatturaDettaglioDtoSave, FatturaDettaglioDtoSave, FatturaDettaglioDto>
    {
        public TabDettaglioFatturePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioFatture";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };
    }
}
