using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe degli scontrini (tabDettaglioScontrini).
    /// </summary>
    public class TabDettaglioScontriniPortingService : BaseUploadPortingService<ScontrinoDettaglioDtoSave, ScontrinoDettaglioDtoSave, ScontrinoDettaglioDto>
    {
        public TabDettaglioScontriniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioScontrini";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };
    }
}
