/*
 * Maps staff group rows, keyed by idGruppo, to subject-group save DTOs, adding only a text code.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.GruppoSoggetto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I gruppi del personale (tabPersonale_Gruppi).
    /// </summary>
    public class TabPersonaleGruppiPortingService : BaseUploadPortingService<GruppoSoggettoDtoSave, GruppoSoggettoDtoSave, GruppoSoggettoDto>
    {
        public TabPersonaleGruppiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPersonale_Gruppi";

        protected override string[] ChiaviTabellaDue => new[] { "idGruppo" };

        /// <summary>
        /// Codice is the group id as text, so idGruppo 3 becomes "3".
        /// </summary>
        protected override string ColonneDto => "CAST(t.idGruppo AS nvarchar(20)) AS Codice";
    }
}
