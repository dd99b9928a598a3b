namespace VelroVel.Cloud.Core.Services.CloudPorting
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api

    using VelroVel.Cloud.Core.Entities.CloudPorting;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Threading.Tasks;

    /// <summary>
    /// Definisce le funzionalità core dei servizi per l'entità presente
    /// </summary>
    public interface IVelroVelCloudPortingLogService : IBaseEntityService<VelroVelCloudPortingLog>
    {
        /// <summary>
        /// Esegue il comando di pulizia logs
        /// </summary>
        /// <param name="days">Numeri di giorni di logs da pulire</param>
        /// <returns>Task con le azioni di pulizia</returns>
        Task CleanOldStuffAsync(int days);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
