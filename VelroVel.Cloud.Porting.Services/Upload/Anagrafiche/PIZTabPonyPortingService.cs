using System;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Fattorino;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I fattorini (PIZ_tabPony), soggetti con il loro fattorino. Il pony legato a un dipendente (IdPersonale) usa il
    /// soggetto del dipendente, di cui tiene il codice e la chiave di raccordo.
    /// </summary>
    public class PIZTabPonyPortingService : BaseUploadPortingService<SoggettoPortingSave, SoggettoPortingSave, SoggettoPorting>
    {
        public PIZTabPonyPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabPony";

        protected override string[] ChiaviTabellaDue => new[] { "idPony" };

        protected override string ColonneDto => "CAST(t.idPony AS nvarchar(20)) AS Codice, CAST(1 AS bit) AS IsFattorino";

        public override SoggettoPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, SoggettoPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            if (rigaDue == null)
            {
                return null;
            }

            var soggettoDtoSave = FromRigaDue<SoggettoDtoSave>(rigaDue, entityDto?.SoggettoDto);
            soggettoDtoSave.Codice = entityDto?.SoggettoDto?.Codice ?? soggettoDtoSave.Codice;
            soggettoDtoSave.ChiaveRaccordo = entityDto?.SoggettoDto?.ChiaveRaccordo ?? soggettoDtoSave.ChiaveRaccordo;
            return new SoggettoPortingSave
            {
                SoggettoDtoSave = soggettoDtoSave,
                FattorinoDtoSave = FromRigaDue<FattorinoDtoSave>(rigaDue, entityDto?.FattorinoDto)
            };
        }

        public override SoggettoPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, SoggettoPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public SoggettoPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, SoggettoPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public SoggettoPortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, SoggettoPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        #region Dipendente del pony
        /// <summary>
        /// Il soggetto cloud del dipendente del pony; null se il pony non ha dipendente o il dipendente non è nel cloud.
        /// </summary>
        public long? GetIdSoggettoFromIdPersonalePony(DueKeyWrapper dueKeyWrapper)
        {
            return EseguiDue($"SELECT p.IdCloud FROM PIZ_tabPony t INNER JOIN tabPersonale p ON p.Id = t.IdPersonale WHERE {WhereChiavi("t.")}", dueKeyWrapper) is object idCloud ? Convert.ToInt64(idCloud) : (long?)null;
        }

        /// <summary>
        /// Il dipendente del pony: -1 se non ne ha, null se il pony non c'è.
        /// </summary>
        public int? GetIdPersonaleFromPony(DueKeyWrapper dueKeyWrapper)
        {
            return EseguiDue($"SELECT ISNULL(IdPersonale, -1) FROM PIZ_tabPony WHERE {WhereChiavi()}", dueKeyWrapper) is object idPersonale ? Convert.ToInt32(idPersonale) : (int?)null;
        }
        #endregion
    }
}
