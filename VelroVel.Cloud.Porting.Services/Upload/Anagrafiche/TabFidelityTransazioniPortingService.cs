/*
 * Builds the save object for one fidelity transaction on top of its card's save object.
 * TabFidelityTesserePortingService builds that object from IdTessera, together with the entities
 * of the card's model. Update and the alternative entry points delegate to FromDbToDtoInsert.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTransazione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le transazioni fedeltà (tabFidelity_Transazioni) di una tessera (IdTessera), con il montante della
    /// tessera e le entità del suo modello; il tipo è una riga di tabFidelity_TipoTransazione
    /// (IdTipoTransazione).
    /// </summary>
    public class TabFidelityTransazioniPortingService : BaseUploadPortingService<FidelityPortingSave, FidelityPortingSave, FidelityPorting>
    {
        public TabFidelityTransazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabFidelity_Transazioni";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// ISNULL turns missing cloud ids into 0 rather than NULL: a card or transaction type
        /// without an IdCloud gives FidelityId or FidelityTipoTransazioneId 0.
        /// </summary>
        protected override string ColonneDto => "CAST(t.ID AS nvarchar(20)) AS Codice, t.IdTessera AS IdTessera, ISNULL((SELECT IdCloud FROM tabFidelity_Tessere WHERE ID = t.IdTessera), 0) AS FidelityId, " +
                                                "ISNULL((SELECT IdCloud FROM tabFidelity_TipoTransazione WHERE ID = t.IdTipoTransazione), 0) AS FidelityTipoTransazioneId";

        public override FidelityPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, FidelityPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            if (rigaDue == null)
            {
                return null;
            }

            // A null IdTessera is looked up as 0. No entityDto is passed, so the card and model
            // parts come from the rows alone.
            var tessera = new TabFidelityTesserePortingService(_optionManagerIdentifier).FromDbToDtoInsert(new DueKeyWrapper { IntKeys = new[] { (int?)rigaDue["IdTessera"] ?? 0 } });
            // A missing card falls back to an empty save object, so the transaction is still
            // returned.
            var fidelityPortingSave = tessera ?? new FidelityPortingSave();
            fidelityPortingSave.FidelityTransazioneDtoSave = FromRigaDue<FidelityTransazioneDtoSave>(rigaDue, entityDto?.FidelityTransazioneDto);
            // Overwrites the flag set by the card service: it is true only when the card lookup
            // gave a result.
            fidelityPortingSave.IsEsisteTessera = tessera != null;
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
