using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Comune;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabComuni
{
    /// <summary>
    /// I comuni (tabComuni), raccordati per codice ai comuni del cloud.
    /// </summary>
    public class TabComuniPortingService : BaseUploadPortingService<ComuneDtoSave, ComuneDtoSave, ComuneDto>
    {
        public TabComuniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabComuni";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// La riga si raccorda all'entità cloud per codice.
        /// </summary>
        public override string ChiaveRaccordo => "tabComuni.Codice:{0}";

        protected override object[] ValoriChiaveRaccordo(DueKeyWrapper dueKeyWrapper) => new object[] { dueKeyWrapper.StringKey ?? GetCodice(dueKeyWrapper) };

        /// <summary>
        /// Le chiavi con il codice, con cui il caricamento forzato cerca nel cloud l'entità da raccordare.
        /// </summary>
        public override List<DueKeyWrapper> GetAllId(string queryGetAllId)
        {
            var dueKeyWrappers = base.GetAllId(queryGetAllId);
            dueKeyWrappers.ForEach(x => x.StringKey = GetCodice(x));
            return dueKeyWrappers;
        }

        public int? GetIdDueFromCodiceComune(string codice) => EseguiDue("SELECT id FROM tabComuni WHERE Codice = @Codice", new { Codice = codice }) as int?;

        private string GetCodice(DueKeyWrapper dueKeyWrapper) => EseguiDue($"SELECT Codice FROM tabComuni WHERE {WhereChiavi()}", dueKeyWrapper) as string;
    }
}
