namespace VelroVel.Cloud.Core.Services.Documenti
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.Documenti;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Threading.Tasks;

    /// <summary>
    /// Company-scoped service for the detail rows of a document type.
    /// </summary>
    public interface ICausaleDocumentoDettaglioService : IBaseAziendaService<CausaleDocumentoDettaglio>
    {
        /// <summary>
        /// Per inserire o aggiornare gestendo la concorrenza con chiave di raccordo
        /// </summary>
        /// <param name="entity">Entità da inserire o aggiornare</param>
        /// <param name="subentity">Sottoentità</param>
        Task<bool> InsertOrUpdateChangeTrackingAsync(CausaleDocumentoDettaglio entity, string subentity = null);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
