/*
 * Builds the save object for one fidelity rule. It first rebuilds the entities of the rule's model
 * through TabFidelityModelloTesseraPortingService, then adds the rule itself and empty detail and
 * excluded-payment lists. Update and the alternative entry points all delegate to
 * FromDbToDtoInsert.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegola;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaDettaglio;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaEscludiModalitaIncasso;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le regole fedeltà (tabFidelity_Regole) del modello di tessera (IdModelloTessera), per reparto, categoria
    /// o articolo. DUE non mostra dettagli né modalità di incasso escluse delle regole: sono nessuno.
    /// </summary>
    public class TabFidelityRegolePortingService : BaseUploadPortingService<FidelityPortingSave, FidelityPortingSave, FidelityPorting>
    {
        public TabFidelityRegolePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabFidelity_Regole";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Reparto, categoria and articolo become cloud ids through subqueries on TabFamiglie,
        /// tabCategorie and tabArticoli; each is NULL when unset or without IdCloud.
        /// IdModelloTessera stays a DUE id for the model lookup.
        /// </summary>
        protected override string ColonneDto => "CAST(t.ID AS nvarchar(20)) AS Codice, t.IdModelloTessera AS IdModelloTessera, (SELECT IdCloud FROM TabFamiglie WHERE IdFamiglia = t.IdFamiglia) AS RepartoId, " +
                                                "(SELECT IdCloud FROM tabCategorie WHERE idCategoria = t.idCategoria) AS CategoriaId, (SELECT IdCloud FROM tabArticoli WHERE IdArticolo = t.IdArticolo) AS ArticoloId";

        public override FidelityPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, FidelityPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            if (rigaDue == null)
            {
                // A missing rule row gives null before any model lookup.
                return null;
            }

            // A null IdModelloTessera is looked up as key 0. When the model lookup returns null,
            // an empty FidelityPortingSave is used, so the rule is still returned. The same
            // entityDto is passed, so the model's tipo keeps its existing part.
            var fidelityPortingSave = new TabFidelityModelloTesseraPortingService(_optionManagerIdentifier).FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { (int?)rigaDue["IdModelloTessera"] ?? 0 } }, entityDto) ?? new FidelityPortingSave();
            fidelityPortingSave.FidelityRegolaDtoSave = FromRigaDue<FidelityRegolaDtoSave>(rigaDue, entityDto?.FidelityRegolaDto);
            // Both lists are set to empty sequences rather than left null, so rules from DUE
            // upload with zero details and zero excluded modes.
            fidelityPortingSave.FidelityRegolaDettaglioDtoSaves = Enumerable.Empty<FidelityRegolaDettaglioDtoSave>();
            fidelityPortingSave.FidelityRegolaEscludiModalitaIncassoDtoSaves = Enumerable.Empty<FidelityRegolaEscludiModalitaIncassoDtoSave>();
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
