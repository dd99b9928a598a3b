/*
 * Configures the upload of tabDatiUlteriori_Gruppi rows as extra-data groups; only the table, the
 * id key and the SQL column list are set here.
 */
using VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreGruppo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I gruppi dei dati ulteriori (tabDatiUlteriori_Gruppi).
    /// </summary>
    public class TabDatiUlterioriGruppiPortingService : BaseUploadPortingService<DatoUlterioreGruppoDtoSave, DatoUlterioreGruppoDtoSave, DatoUlterioreGruppoDto>
    {
        public TabDatiUlterioriGruppiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDatiUlteriori_Gruppi";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// Codice is the group id as text, so id 2 uploads as "2".
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice";
    }
}
