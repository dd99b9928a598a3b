using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti
{
    /// <summary>
    /// I vettori (tabVettori), soggetti con il loro indirizzo nel cloud; l'indirizzo porta la chiave di raccordo del
    /// vettore, con cui il rest service lo cerca e lo cancella.
    /// </summary>
    public class TabVettoriPortingService : BaseUploadPortingService<SoggettoDtoSaveObject, SoggettoDtoSaveObject, SoggettoDto>
    {
        public TabVettoriPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabVettori";

        protected override string[] ChiaviTabellaDue => new[] { "IdVettore" };

        protected override string ColonneDto => "CAST(t.IdVettore AS nvarchar(20)) AS Codice, CAST(1 AS bit) AS IsVettore, t.IdCloud AS SoggettoId, CAST(1 AS bit) AS IsIndirizzoPredefinito";

        public override SoggettoDtoSaveObject FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, SoggettoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : new SoggettoDtoSaveObject
            {
                SoggettoDtoSave = FromRigaDue<SoggettoDtoSave>(rigaDue, entityDto),
                SoggettoIndirizzoDtoSave = FromRigaDue<SoggettoIndirizzoDtoSave>(rigaDue)
            };
        }

        public override SoggettoDtoSaveObject FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, SoggettoDto entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        /// <summary>
        /// Il codice del vettore nel cloud; null se la riga non c'è più.
        /// </summary>
        public string GetCodiceVettoreFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return (string)GetRigaDue(dueKeyWrapper)?["Codice"];
        }
    }
}
