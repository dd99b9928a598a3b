/*
 * Supplies the table name, key column and SQL columns so tabCategorie rows upload as retail
 * categories; all other behaviour is inherited from BaseUploadPortingService.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le categorie degli articoli (tabCategorie), categorie retail nel cloud.
    /// </summary>
    public class TabCategoriePortingService : BaseUploadPortingService<CategoriaDtoSave, CategoriaDtoSave, CategoriaDto>
    {
        public TabCategoriePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabCategorie";

        protected override string[] ChiaviTabellaDue => new[] { "idCategoria" };

        /// <summary>
        /// Codice is idCategoria as text, so idCategoria 5 uploads with code "5".
        /// </summary>
        protected override string ColonneDto => "CAST(t.idCategoria AS nvarchar(20)) AS Codice";
    }
}
