using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe dei movimenti di magazzino (tabDettaglioMagazzino).
    /// </summary>
    public class TabDettaglioMagazzinoPortingService : BaseUploadPortingService<MovimentoMagazzinoDettaglioDtoSave, MovimentoMagazzinoDettaglioDtoSave, MovimentoMagazzinoDettaglioDto>
    {
        public TabDettaglioMagazzinoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioMagazzino";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };
    }
}
