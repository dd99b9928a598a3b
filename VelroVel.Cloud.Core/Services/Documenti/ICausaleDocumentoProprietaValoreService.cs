namespace VelroVel.Cloud.Core.Services.Documenti
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.Documenti;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Threading.Tasks;

    /// <summary>
    /// Company-scoped service for the property values of a document type.
    /// </summary>
    public interface ICausaleDocumentoProprietaValoreService : IBaseAziendaService<CausaleDocumentoProprietaValore>
    {
        /// <summary>
        /// Carica tutti le proprieta dei valori in base alla causale documento specificata
        /// </summary>
        /// <param name="causaleDocumentoId">Id causale documento</param>
        Task CaricaCausaleDocumentoProprietaValoreAsync(long causaleDocumentoId, long proprietaCausaleDocumentoId, long aziendaRecordId);

        /// <summary>
        /// Loads values for all document types unless one id is given; the parent company id is 1
        /// by default.
        /// </summary>
        Task CaricaTutteCausaleDocumentoProprietaValoreAsync(long aziendaPadreId = 1, long? causaleDocumentoId = null);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
