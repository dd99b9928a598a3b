using System;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le valute (tabValute); il codice ISO della valuta (Valuta) è il codice nel cloud.
    /// </summary>
    public class TabValutePortingService : BaseUploadPortingService<ValutaDtoSave, ValutaDtoSave, ValutaDto>
    {
        public TabValutePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabValute";

        protected override string[] ChiaviTabellaDue => new[] { "idValuta" };

        protected override string ColonneDto => "t.Valuta AS Codice";

        public string GetCodiceIsoFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return (string)GetRigaDue(dueKeyWrapper)?["Codice"];
        }

        /// <summary>
        /// L'IdCloud della valuta con il codice ISO dato; null se non c'è o non è nel cloud.
        /// </summary>
        public long? GetIdCloudFromValutaDue(string valuta)
        {
            return LeggiLongDue("SELECT IdCloud FROM tabValute WHERE Valuta = @Valuta", new { Valuta = valuta });
        }
    }
}
