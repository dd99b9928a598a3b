/*
 * Read and save shapes that link a GruppoSoggetto to a Categoria through nullable ids. The read
 * shape also carries both descriptions for display, and the save shape leaves them out.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.GruppoSoggettoCategoria
{
    public class GruppoSoggettoCategoriaDto : BaseAziendaEntityDto
    {
        public string GruppoSoggettoDescrizione { get; set; }
        public string CategoriaDescrizione { get; set; }
        public string Codice { get; set; }
        public long? GruppoSoggettoId { get; set; }
        public long? CategoriaId { get; set; }
    }

    public class GruppoSoggettoCategoriaDtoSave : BaseCodiceDtoSave
    {
        public long? GruppoSoggettoId { get; set; }
        public long? CategoriaId { get; set; }
    }
}
