/*
 * Configures the upload of tabDatiUlteriori_Dati rows as extra-data values by giving the table,
 * its id key and the SQL columns; everything else is inherited.
 */
using VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreValore;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I valori dei dati ulteriori (tabDatiUlteriori_Dati).
    /// </summary>
    public class TabDatiUlterioriDatiPortingService : BaseUploadPortingService<DatoUlterioreValoreDtoSave, DatoUlterioreValoreDtoSave, DatoUlterioreValoreDto>
    {
        public TabDatiUlterioriDatiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDatiUlteriori_Dati";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// Codice is the row's id cast to nvarchar(20), so id 40 becomes "40".
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice";
    }
}
