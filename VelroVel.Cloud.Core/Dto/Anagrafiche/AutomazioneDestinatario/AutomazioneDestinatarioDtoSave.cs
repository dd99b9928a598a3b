/*
 * Write shape of the Automazione-to-ListaDestinatario link, carrying the two non-nullable ids.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AutomazioneDestinatario
{
    public class AutomazioneDestinatarioDtoSave : BaseCodiceDtoSave
    {
        public long ListaDestinatarioId { get; set; }
        public long AutomazioneId { get; set; }
    }
}
