using VelroVel.Cloud.Core.Dto.Anagrafiche.Reparto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le sottofamiglie (TabSottoFamiglie), reparti nel cloud figli del reparto della famiglia; il codice ha famiglia e sottofamiglia.
    /// </summary>
    public class TabSottoFamigliePortingService : BaseUploadPortingService<RepartoDtoSave, RepartoDtoSave, RepartoDto>
    {
        public TabSottoFamigliePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "TabSottoFamiglie";

        protected override string[] ChiaviTabellaDue => new[] { "IdFamiglia", "IdSottoFamiglia" };

        protected override string ColonneDto => "CONCAT(t.IdFamiglia, '.', t.IdSottoFamiglia) AS Codice, (SELECT IdCloud FROM TabFamiglie WHERE IdFamiglia = t.IdFamiglia) AS RepartoPadreId";
    }
}
