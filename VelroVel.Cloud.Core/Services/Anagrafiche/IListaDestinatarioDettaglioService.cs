/*
 * Extends IBaseAziendaService for ListaDestinatarioDettaglio with one bulk call that deletes and
 * inserts detail rows under a listaDestinatarioId.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IListaDestinatarioDettaglioService : IBaseAziendaService<ListaDestinatarioDettaglio>
    {
        Task DeleteAndInsertMultipleAsync(long listaDestinatarioId, List<ListaDestinatarioDettaglio> listaDestinatarioDettagli);
    }
}
