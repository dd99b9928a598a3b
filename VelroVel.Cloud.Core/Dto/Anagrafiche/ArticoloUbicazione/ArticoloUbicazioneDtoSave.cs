/*
 * Save shape of the article-location link: it derives from BaseEntityDtoSave and holds only the
 * two ids, each 0 if omitted.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloUbicazione
{
    public class ArticoloUbicazioneDtoSave : BaseEntityDtoSave
    {
        public long UbicazioneId { get; set; }
        public long ArticoloId { get; set; }
    }
}
