/*
 * Expands one tabFidelity_ModelloTessera row into a FidelityPortingSave holding four cloud
 * entities: tipo, tipo montante, campagna and iniziativa. The rule, recharge and card services
 * call FromDbToDtoInsert with a model id to seed their own save objects, so a change here reaches
 * them as well. Update and the alternative entry points delegate to the same method.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityCampagna;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityIniziativa;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipo;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoMontante;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I modelli di tessera fedeltà (tabFidelity_ModelloTessera): ognuno è un tipo di tessera nel cloud, con un
    /// tipo di montante, una campagna e un'iniziativa dello stesso codice, che le tessere, le regole, le
    /// ricariche e le transazioni del modello usano.
    /// </summary>
    public class TabFidelityModelloTesseraPortingService : BaseUploadPortingService<FidelityPortingSave, FidelityPortingSave, FidelityPorting>
    {
        public TabFidelityModelloTesseraPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabFidelity_ModelloTessera";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Codice is the model ID as text, so ID 3 gives "3", and the same row feeds all four
        /// entities.
        /// </summary>
        protected override string ColonneDto => "CAST(t.ID AS nvarchar(20)) AS Codice";

        public override FidelityPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, FidelityPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Only the tipo is merged with the existing entityDto part; the other three come from
            // the row alone. A missing row gives null, so IsEsisteModelloTessera is true on every
            // object this returns.
            return rigaDue == null ? null : new FidelityPortingSave
            {
                FidelityTipoDtoSave = FromRigaDue<FidelityTipoDtoSave>(rigaDue, entityDto?.FidelityTipoDto),
                FidelityTipoMontanteDtoSave = FromRigaDue<FidelityTipoMontanteDtoSave>(rigaDue),
                FidelityCampagnaDtoSave = FromRigaDue<FidelityCampagnaDtoSave>(rigaDue),
                FidelityIniziativaDtoSave = FromRigaDue<FidelityIniziativaDtoSave>(rigaDue),
                IsEsisteModelloTessera = true
            };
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
