/*
 * Save shape for a phase-to-document-type link. Both ids are non-nullable longs, so each is 0 when
 * omitted.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.FaseDocumentoTipoDocumento
{
    public class FaseDocumentoTipoDocumentoDtoSave : BaseCodiceDtoSave
    {
        public long FaseDocumentoId { get; set; }
        public long TipoDocumentoId { get; set; }
        public int Ordinamento { get; set; }
        public bool IsPersonalizzazione { get; set; }
    }
}
