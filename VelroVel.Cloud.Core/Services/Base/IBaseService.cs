namespace VelroVel.Cloud.Core.Services.Base
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using System.Text;

    /// <summary>
    /// Members shared by every service, including state set when a service runs inside a scheduled
    /// job.
    /// </summary>
    public interface IBaseService
    {
        /// <summary>
        /// Salvo eventuali informazioni in uscita dell'esecuzione dell'attività schedulata
        /// </summary>
        StringBuilder LogOperazioneSchedulata { get; set; }

        /// <summary>
        /// Indica se il service è istanziato in uno schedulatore (per esentare particolari check es. per cassa presente/attiva
        /// </summary>
        bool IsRunningInOperazioneSchedulata { get; set; }

        /// <summary>
        /// Imposta il timout delle operazioni per la sessione specifica
        /// </summary>
        int? CommandTimeout { get; set; }
        /// <summary>
        /// Unit of work shared by the service, so changes made through it are saved together.
        /// </summary>
        IUnitOfWork UnitOfWork { get; }
        string GetPathStorage(PathStorageType pathStorageType);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
