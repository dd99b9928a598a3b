/*
 * Extends IBaseAziendaService for ListaDestinatario with filtering of soggetti, a bool-returning
 * rebuild of a list's details from a filter object, and an entity-to-filter mapping.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IListaDestinatarioService : IBaseAziendaService<ListaDestinatario>
    {
        Task<FiltraSoggettoResponse> FiltraSoggettoAsync(ListaDestinatarioFiltroObject listaDestinatarioFiltroObject);
        Task<bool> DeleteAndInsertListaDestinatarioDettaglioAsync(long listaDestinatarioId, ListaDestinatarioFiltroObject listaDestinatarioFiltroObject);
        /// <summary>
        /// This synchronous mapping turns a stored ListaDestinatarioFiltro into the filter object
        /// the two async methods accept.
        /// </summary>
        ListaDestinatarioFiltroObject MapListaDestinatarioFiltroToListaDestinatarioFiltroObject(ListaDestinatarioFiltro listaDestinatarioFiltro);
    }
}
