/*
 * Maps warehouse group rows, keyed by idGruppo, to company-category save DTOs using only the base
 * mapping plus one extra column.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaAzienda;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I gruppi di magazzini, categorie delle aziende nel cloud (tabGruppiMagazzini).
    /// </summary>
    public class TabGruppiMagazziniPortingService : BaseUploadPortingService<CategoriaAziendaDtoSave, CategoriaAziendaDtoSave, CategoriaAziendaDto>
    {
        public TabGruppiMagazziniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabGruppiMagazzini";

        protected override string[] ChiaviTabellaDue => new[] { "idGruppo" };

        /// <summary>
        /// Codice is the group id as text, so idGruppo 7 becomes "7".
        /// </summary>
        protected override string ColonneDto => "CAST(t.idGruppo AS nvarchar(20)) AS Codice";
    }
}
