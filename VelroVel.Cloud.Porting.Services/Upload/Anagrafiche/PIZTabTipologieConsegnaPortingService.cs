/*
 * Maps each delivery type row to its DTO, keyed by id; only the code is computed here.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.TipologiaConsegna;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le tipologie di consegna (PIZ_tabTipologieConsegna).
    /// </summary>
    public class PIZTabTipologieConsegnaPortingService : BaseUploadPortingService<TipologiaConsegnaDtoSave, TipologiaConsegnaDtoSave, TipologiaConsegnaDto>
    {
        public PIZTabTipologieConsegnaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabTipologieConsegna";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// The id becomes the code as text of at most 20 characters; for example, an id of 12 gives
        /// '12'.
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice";
    }
}
