using VelroVel.Cloud.Core.Dto.Anagrafiche.Cassa;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le casse (tabCasse).
    /// </summary>
    public class TabCassePortingService : BaseUploadPortingService<CassaDtoSave, CassaDtoSave, CassaDto>
    {
        public TabCassePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabCasse";

        protected override string[] ChiaviTabellaDue => new[] { "IdCassa" };
    }
}
