/*
 * Configures the upload of tabDatiUlteriori_DefinizioneDati rows as extra-data definitions, giving
 * the table, its id key and the SQL columns; all further behaviour is inherited.
 */
using VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlteriore;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le definizioni dei dati ulteriori (tabDatiUlteriori_DefinizioneDati).
    /// </summary>
    public class TabDatiUlterioriDefinizioneDatiPortingService : BaseUploadPortingService<DatoUlterioreDtoSave, DatoUlterioreDtoSave, DatoUlterioreDto>
    {
        public TabDatiUlterioriDefinizioneDatiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDatiUlteriori_DefinizioneDati";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// Codice is the definition id as nvarchar(20), so id 8 becomes "8".
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice";
    }
}
