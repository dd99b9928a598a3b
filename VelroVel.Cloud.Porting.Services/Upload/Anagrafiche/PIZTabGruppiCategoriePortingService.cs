/*
 * Uploads the groups of dish categories, keyed on id, with no custom conversion.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I gruppi delle categorie delle pietanze (PIZ_tabGruppiCategorie).
    /// </summary>
    public class PIZTabGruppiCategoriePortingService : BaseUploadPortingService<CategoriaGruppoDtoSave, CategoriaGruppoDtoSave, CategoriaGruppoDto>
    {
        public PIZTabGruppiCategoriePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabGruppiCategorie";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// NaturaCategoriaType is fixed at 2, the same value the dish categories use, while the
        /// variation groups use 3. Codice is the id as text.
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice, CAST(2 AS int) AS NaturaCategoriaType";
    }
}
