/*
 * Extends the azienda-scoped entity service with operations on document headers. These cover
 * planning Hangfire jobs from an edit, computing volume and net weight, copying a document,
 * recalculating header totals, and rebuilding invoice due dates from payments.
 */
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api

using VelroVel.Cloud.Core.Entities.Documenti.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Fattura;
using VelroVel.Cloud.Core.Object;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Base
{
    /// <summary>
    /// Interfaccia del servizio relativo alla testata documento
    /// </summary>
    /// <typeparam name="TEntity">Entità del documento</typeparam>
    public interface IBaseTestataDocumentoService<TEntity> : IBaseAziendaService<TEntity>
        where TEntity : BaseTestataDocumentoEntity
    {
        /// <summary>
        /// Receives both the new and the old version of the entity and returns the list of
        /// HangfireJobObject it planned.
        /// </summary>
        Task<List<HangfireJobObject>> PianificaAttivitaAsync(TEntity entityNew, TEntity entityOld);
        Task<TotaleVolumePesoNettoObject> CalcolaVolume_e_PesoNettoAsync(long entityId);
        Task<TEntity> CreaDocumentoCopiaAsync(long testataId);
        /// <summary>
        /// Takes only the header id and returns the recalculated totals as a
        /// TotaliTestataDocumentoObject.
        /// </summary>
        Task<TotaliTestataDocumentoObject> AggiornaTotaliTestataAsync(long testataId);
        /// <summary>
        /// Takes the invoice, its FatturaPagamento lines, and the taxable base and tax totals as
        /// decimal values.
        /// </summary>
        Task CancellaEInserisciScadenzeInFatturaAsync(VelroVel.Cloud.Core.Entities.Documenti.Fattura.Fattura fattura, List<FatturaPagamento> fatturaPagamenti, decimal totaleBaseImponibile, decimal totaleImposta);
    }
}

#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
