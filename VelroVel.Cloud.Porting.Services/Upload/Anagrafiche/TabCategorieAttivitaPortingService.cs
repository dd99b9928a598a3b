/*
 * Lets tabCategorieAttivita rows be uploaded as activity categories by naming the table, its
 * single key column and the SQL columns; everything else is inherited from
 * BaseUploadPortingService.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaAttivita;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le categorie delle attività (tabCategorieAttivita).
    /// </summary>
    public class TabCategorieAttivitaPortingService : BaseUploadPortingService<CategoriaAttivitaDtoSave, CategoriaAttivitaDtoSave, CategoriaAttivitaDto>
    {
        public TabCategorieAttivitaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabCategorieAttivita";

        protected override string[] ChiaviTabellaDue => new[] { "IdCategoriaAttivita" };

        /// <summary>
        /// The integer id, cast to nvarchar(20), becomes Codice, so id 12 uploads with code "12".
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdCategoriaAttivita AS nvarchar(20)) AS Codice";
    }
}
