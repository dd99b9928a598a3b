/*
 * Configures the upload of tabDatiUlteriori_datiPredefiniti rows as default extra-data values;
 * only the table, key and SQL columns are set, and the rest is inherited from
 * BaseUploadPortingService.
 */
using VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreValorePredefinito;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I valori predefiniti dei dati ulteriori (tabDatiUlteriori_datiPredefiniti).
    /// </summary>
    public class TabDatiUlterioriDatiPredefinitiPortingService : BaseUploadPortingService<DatoUlterioreValorePredefinitoDtoSave, DatoUlterioreValorePredefinitoDtoSave, DatoUlterioreValorePredefinitoDto>
    {
        public TabDatiUlterioriDatiPredefinitiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDatiUlteriori_datiPredefiniti";

        /// <summary>
        /// Rows are identified by the id column alone.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// The id, as text, is the cloud code, so id 3 gives "3".
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice";
    }
}
