/*
 * Save shape of a category: parent and group links, nature and active flag. An omitted
 * NaturaCategoriaType arrives as the enum's zero value.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria
{
    public class CategoriaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? CategoriaPadreId { get; set; }
        public long? CategoriaGruppoId { get; set; }
        public NaturaCategoriaType NaturaCategoriaType { get; set; }
        public bool IsAttiva { get; set; }
    }
}
