/*
 * Read-side category record linked to an optional parent category and an optional group. It
 * carries the parent's code and description, a thumbnail with alt text, a nature enum, an active
 * flag and a Path string.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria
{
    public class CategoriaDto : BaseAziendaEntityDto
    {
        public string CategoriaPadreDescrizione { get; set; }
        public string CategoriaGruppoDescrizione { get; set; }
        public string CategoriaPadreCodice { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? CategoriaPadreId { get; set; }
        public long? CategoriaGruppoId { get; set; }
        public string ImmagineCopertinaMiniatura { get; set; }
        public string ImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
        public NaturaCategoriaType NaturaCategoriaType { get; set; }
        public bool IsAttiva { get; set; }
        /// <summary>
        /// CategoriaDtoSave has no Path and no image fields, so these are only readable through
        /// this class.
        /// </summary>
        public string Path { get; set; }
    }
}
