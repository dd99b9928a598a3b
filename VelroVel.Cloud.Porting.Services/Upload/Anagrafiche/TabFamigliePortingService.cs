/*
 * Configures the upload of TabFamiglie rows as cloud reparti by naming the table, its IdFamiglia
 * key and the SQL columns.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Reparto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le famiglie degli articoli (TabFamiglie), reparti nel cloud.
    /// </summary>
    public class TabFamigliePortingService : BaseUploadPortingService<RepartoDtoSave, RepartoDtoSave, RepartoDto>
    {
        public TabFamigliePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "TabFamiglie";

        protected override string[] ChiaviTabellaDue => new[] { "IdFamiglia" };

        /// <summary>
        /// Codice is IdFamiglia as nvarchar(20), so family 14 uploads with reparto code "14".
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdFamiglia AS nvarchar(20)) AS Codice";
    }
}
