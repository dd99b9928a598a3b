using VelroVel.Cloud.Core.Dto.Anagrafiche.Imposta;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le aliquote IVA (tabAliquoteIva), imposte nel cloud, per codice; la chiave di raccordo ha il codice senza gli spazi in coda.
    /// </summary>
    public class TabAliquoteIvaPortingService : BaseUploadPortingService<ImpostaDtoSave, ImpostaDtoSave, ImpostaDto>
    {
        public TabAliquoteIvaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabAliquoteIva";

        protected override string[] ChiaviTabellaDue => new string[0];

        protected override string ChiaveStringTabellaDue => "Codice";

        protected override object[] ValoriChiaveRaccordo(DueKeyWrapper dueKeyWrapper) => new object[] { dueKeyWrapper.StringKey?.Trim() };
    }
}
