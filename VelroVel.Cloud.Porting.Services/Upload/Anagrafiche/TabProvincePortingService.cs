using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Provincia;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le province (tabProvince), raccordate per codice alle province del cloud, con il loro stato (tabStati).
    /// </summary>
    public class TabProvincePortingService : BaseUploadPortingService<ProvinciaDtoSave, ProvinciaDtoSave, ProvinciaDto>
    {
        public TabProvincePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabProvince";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        protected override string ColonneDto => "(SELECT IdCloud FROM tabStati WHERE IdStato = t.IdStato) AS StatoId";

        /// <summary>
        /// La riga si raccorda all'entità cloud per codice.
        /// </summary>
        public override string ChiaveRaccordo => "tabProvince.Codice:{0}";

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

        public int? GetIdDueFromCodiceProvincia(string codice) => EseguiDue("SELECT id FROM tabProvince WHERE Codice = @Codice", new { Codice = codice }) as int?;

        private string GetCodice(DueKeyWrapper dueKeyWrapper) => EseguiDue($"SELECT Codice FROM tabProvince WHERE {WhereChiavi()}", dueKeyWrapper) as string;
    }
}
