/*
 * Builds the save object for one fidelity recharge. The model's entities come from
 * TabFidelityModelloTesseraPortingService via IdModelloTessera, and the recharge is then added.
 * Update and the alternative entry points delegate to FromDbToDtoInsert.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRicarica;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le ricariche fedeltà (tabFidelity_Ricarica) del modello di tessera (IdModelloTessera).
    /// </summary>
    public class TabFidelityRicaricaPortingService : BaseUploadPortingService<FidelityPortingSave, FidelityPortingSave, FidelityPorting>
    {
        public TabFidelityRicaricaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabFidelity_Ricarica";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Codice is the recharge ID as text; IdModelloTessera is carried raw for the model lookup.
        /// </summary>
        protected override string ColonneDto => "CAST(t.ID AS nvarchar(20)) AS Codice, t.IdModelloTessera AS IdModelloTessera";

        public override FidelityPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, FidelityPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            if (rigaDue == null)
            {
                // A missing recharge row gives null before the model is read.
                return null;
            }

            // A null IdModelloTessera is looked up as key 0, and a null model result falls back to
            // an empty FidelityPortingSave, so the recharge is returned even without its model.
            // entityDto is shared, so the tipo keeps its existing part.
            var fidelityPortingSave = new TabFidelityModelloTesseraPortingService(_optionManagerIdentifier).FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { (int?)rigaDue["IdModelloTessera"] ?? 0 } }, entityDto) ?? new FidelityPortingSave();
            fidelityPortingSave.FidelityRicaricaDtoSave = FromRigaDue<FidelityRicaricaDtoSave>(rigaDue, entityDto?.FidelityRicaricaDto);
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
