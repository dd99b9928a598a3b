using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le sottocategorie (tabSottoCategorie), categorie retail nel cloud figlie della categoria di tabCategorie; il codice ha categoria e sottocategoria.
    /// </summary>
    public class TabSottoCategoriePortingService : BaseUploadPortingService<CategoriaDtoSave, CategoriaDtoSave, CategoriaDto>
    {
        public TabSottoCategoriePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabSottoCategorie";

        protected override string[] ChiaviTabellaDue => new[] { "idCategoria", "idSottoCategoria" };

        protected override string ColonneDto => "CONCAT(t.idCategoria, '.', t.idSottoCategoria) AS Codice, (SELECT IdCloud FROM tabCategorie WHERE idCategoria = t.idCategoria) AS CategoriaPadreId";
    }
}
