/*
 * Read and save shapes that link a Soggetto to a Tag through required long ids, so an unset id
 * arrives as 0. Only the read shape carries TagDescrizione.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoTag
{
    public class SoggettoTagDto : BaseAziendaEntityDto
    {
        public string TagDescrizione { get; set; }
        public string Codice { get; set; }
        public long SoggettoId { get; set; }
        public long TagId { get; set; }
    }

    public class SoggettoTagDtoSave : BaseCodiceDtoSave
    {
        public long SoggettoId { get; set; }
        public long TagId { get; set; }
    }
}
