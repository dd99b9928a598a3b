namespace VelroVel.Cloud.Core.Services.Documenti
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.Documenti;
    using VelroVel.Cloud.Core.Object;
    using VelroVel.Cloud.Core.Services.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using System.Threading.Tasks;

    /// <summary>
    /// Company-scoped service for document types: copying details and properties, and reading
    /// validators.
    /// </summary>
    public interface ICausaleDocumentoService : IBaseAziendaService<CausaleDocumento>
    {
        /// <summary>
        /// Copia e incolla i dettagli della causale documento specificata nella causale documento incollata
        /// </summary>
        /// <param name="causaleDocumentoCopiaId">Id causale documento dove copiare i dettagli </param>
        /// <param name="causaleDocumentoIncollaId">Id causale documento in cui incollare i dettagli</param>
        Task CopiaIncollaDettagliAsync(long causaleDocumentoCopiaId, long causaleDocumentoIncollaId);

        /// <summary>
        /// Copia e incolla le proprieta dei documenti e dei valori di 
        /// </summary>
        /// <param name="causaleDocumentoIncollaId">Id causale documento dove incollare i dettagli </param>
        /// <param name="templateDocumentoType">Tipo di documento</param>
        Task<bool> CopiaIncollaProprietaCausaleDocumentoAsync(long causaleDocumentoIncollaId, TemplateDocumentoType templateDocumentoType);

        /// <summary>
        /// Recupera una causale documento con i relativi dettagli e validatori
        /// </summary>
        /// <param name="causaleDocumentoId">Id causale documento</param>
        Task<CausaleDocumentoConValidatoriConDettagli> RecuperaDettagliEValidatoriAsync(long causaleDocumentoId);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
