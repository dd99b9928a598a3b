/*
 * Builds the save object for one fidelity card: first the model's entities from
 * TabFidelityModelloTesseraPortingService, then the card and its montante. The transaction service
 * calls FromDbToDtoInsert to start its own objects, and update and the alternative entry points
 * delegate to it.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.Fidelity;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityMontante;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le tessere fedeltà (tabFidelity_Tessere) dei clienti, con il montante della tessera nell'iniziativa del
    /// suo modello (IdModelloTessera).
    /// </summary>
    public class TabFidelityTesserePortingService : BaseUploadPortingService<FidelityPortingSave, FidelityPortingSave, FidelityPorting>
    {
        public TabFidelityTesserePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabFidelity_Tessere";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Codice is CodiceTessera cast to nvarchar(50), not the ID. FidelityTipoId is the IdCloud
        /// of the model and SoggettoId the IdCloud of the client; each is NULL when missing.
        /// </summary>
        protected override string ColonneDto => "CAST(t.CodiceTessera AS nvarchar(50)) AS Codice, (SELECT IdCloud FROM tabFidelity_ModelloTessera WHERE ID = t.IdModelloTessera) AS FidelityTipoId, (SELECT IdCloud FROM tabClienti WHERE IdCliente = t.IdCliente) AS SoggettoId, t.IdModelloTessera AS IdModelloTessera";

        public override FidelityPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, FidelityPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            if (rigaDue == null)
            {
                return null;
            }

            // A null IdModelloTessera is looked up as 0, and an empty FidelityPortingSave replaces
            // a missing model, so the card is still returned.
            var fidelityPortingSave = new TabFidelityModelloTesseraPortingService(_optionManagerIdentifier).FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { (int?)rigaDue["IdModelloTessera"] ?? 0 } }, entityDto) ?? new FidelityPortingSave();
            fidelityPortingSave.FidelityDtoSave = FromRigaDue<FidelityDtoSave>(rigaDue, entityDto?.FidelityDto);
            // The montante is built from the row alone, with no existing part.
            fidelityPortingSave.FidelityMontanteDtoSave = FromRigaDue<FidelityMontanteDtoSave>(rigaDue);
            // This is set to true because the card row was found; a missing row already returned
            // null above.
            fidelityPortingSave.IsEsisteTessera = true;
            return fidelityPortingSave;
        }

        public override FidelityPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, FidelityPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public FidelityPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, FidelityPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public FidelityPortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, FidelityPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
