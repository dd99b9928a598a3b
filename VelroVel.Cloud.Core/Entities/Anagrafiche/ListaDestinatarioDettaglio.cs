/*
 * Join row that places one required Soggetto into one required ListaDestinatario.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ListaDestinatarioDettaglio : BaseAziendaCodiceEntity
    {
        public virtual ListaDestinatario ListaDestinatario { get; set; }
        public long ListaDestinatarioId { get; set; }
        public virtual Soggetto Soggetto { get; set; }
        public long SoggettoId { get; set; }
    }
}
