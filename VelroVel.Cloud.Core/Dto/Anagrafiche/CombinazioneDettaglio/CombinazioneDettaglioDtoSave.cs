/*
 * Save shape of the row: only the two non-nullable ids, each 0 when omitted.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CombinazioneDettaglio
{
    public class CombinazioneDettaglioDtoSave : BaseEntityDtoSave
    {
        public long CombinazioneId { get; set; }
        public long VarianteProdottoId { get; set; }
    }
}
