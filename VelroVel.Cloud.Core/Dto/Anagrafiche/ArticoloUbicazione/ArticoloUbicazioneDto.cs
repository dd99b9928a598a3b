/*
 * Read-side link between one article and one location, carried as two non-nullable ids.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloUbicazione
{
    public class ArticoloUbicazioneDto : BaseAziendaEntityDto
    {
        public long UbicazioneId { get; set; }
        public long ArticoloId { get; set; }
    }
}
