/*
 * Maps each origin row to an origin DTO keyed by idOrigine; only the code is computed here.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Origine;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le origini delle comande e dei clienti (PIZ_tabOrigini).
    /// </summary>
    public class PIZTabOriginiPortingService : BaseUploadPortingService<OrigineDtoSave, OrigineDtoSave, OrigineDto>
    {
        public PIZTabOriginiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabOrigini";

        protected override string[] ChiaviTabellaDue => new[] { "idOrigine" };

        /// <summary>
        /// The integer key becomes the code as text; for example, an idOrigine of 3 gives a Codice
        /// of '3'.
        /// </summary>
        protected override string ColonneDto => "CAST(t.idOrigine AS nvarchar(20)) AS Codice";
    }
}
