/*
 * Read shape linking an Automazione to a ListaDestinatario, adding the list's description to the
 * two ids.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AutomazioneDestinatario
{
    public class AutomazioneDestinatarioDto : Base.BaseAziendaEntityDto
    {
        public string ListaDestinatarioDescrizione { get; set; }
        public long ListaDestinatarioId { get; set; }
        public long AutomazioneId { get; set; }
    }
}
