using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le varianti dei prodotti (tabAnagraficaVarianti).
    /// </summary>
    public class TabAnagraficaVariantiPortingService : BaseUploadPortingService<VarianteProdottoDtoSave, VarianteProdottoDtoSave, VarianteProdottoDto>
    {
        public TabAnagraficaVariantiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabAnagraficaVarianti";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        protected override string ColonneDto => "CAST(t.ID AS nvarchar(20)) AS Codice";

        /// <summary>
        /// Il codice della variante nel cloud; null se la riga non c'è più.
        /// </summary>
        public string GetCodiceFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return (string)GetRigaDue(dueKeyWrapper)?["Codice"];
        }
    }
}
