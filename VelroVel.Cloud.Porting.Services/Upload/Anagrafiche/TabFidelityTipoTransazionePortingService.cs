using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoTransazione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I tipi delle transazioni fedeltà (tabFidelity_TipoTransazione).
    /// </summary>
    public class TabFidelityTipoTransazionePortingService : BaseUploadPortingService<FidelityTipoTransazioneDtoSave, FidelityTipoTransazioneDtoSave, FidelityTipoTransazioneDto>
    {
        public TabFidelityTipoTransazionePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabFidelity_TipoTransazione";

        /// <summary>
        /// Transactions resolve IdTipoTransazione through this table's IdCloud, and a type without
        /// one becomes FidelityTipoTransazioneId 0.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        protected override string ColonneDto => "CAST(t.ID AS nvarchar(20)) AS Codice";
    }
}
