/*
 * Declares a Progressivo service returning a long for a date-time, a document type and a
 * sezionale, with an optional aziendaId defaulting to null.
 */
using System;
using System.Threading.Tasks;

using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IProgressivoService : IBaseAziendaService<Progressivo>
    {
        Task<long> GetProgressivoAsync(DateTime dataOraDocumento, long tipoDocumentoId, long sezionaleId, long? aziendaId = null);
    }
}
