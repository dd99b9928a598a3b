using System.Data.SqlClient;
using VelroVel.Cloud.Porting.Services.Config.MainConfig;

namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// Le stringhe di connessione al database DUE locale e al database cloud, dalla configurazione.
    /// </summary>
    public class BaseDALService
    {
        /// <summary>
        /// Lo stesso prefisso di InizializzazioneService.ContextChangeTracking: le scritture del porting sul database DUE
        /// portano il contesto di change tracking del porting, e il conteggio delle modifiche le salta.
        /// </summary>
        public const string ContextChangeTracking = "\nDECLARE @context varbinary(128) = CONVERT(VARBINARY(128), N'VelroVel.Cloud.Porting'); \nWITH CHANGE_TRACKING_CONTEXT(@context) ";

        protected readonly OptionManagerIdentifier _optionManagerIdentifier;

        public BaseDALService(OptionManagerIdentifier optionManagerIdentifier)
        {
            _optionManagerIdentifier = optionManagerIdentifier;
        }

        public string ConnectionString => GetConnectionStringDue(_optionManagerIdentifier?.Config);

        /// <summary>
        /// Il database cloud, con l'utente delle Web API e la password della sezione VelroVelCloud.Database.
        /// </summary>
        public string ConnectionStringVelroVelCloud => new SqlConnectionStringBuilder
        {
            DataSource = _optionManagerIdentifier?.Config?.VelroVelCloud?.Database?.DataSource ?? string.Empty,
            InitialCatalog = _optionManagerIdentifier?.Config?.VelroVelCloud?.Database?.InitialCatalog ?? string.Empty,
            UserID = _optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.Username ?? string.Empty,
            Password = _optionManagerIdentifier?.Config?.VelroVelCloud?.Database?.Password ?? string.Empty
        }.ConnectionString;

        /// <summary>
        /// Il database DUE, con l'autenticazione di Windows dell'utente che esegue l'operazione schedulata, o con l'utente
        /// SQL Server di Due.Database dove ce n'è uno.
        /// </summary>
        public static string GetConnectionStringDue(RootConfig config)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = config?.Due?.Database?.DataSource ?? string.Empty,
                InitialCatalog = config?.Due?.Database?.InitialCatalog ?? string.Empty,
                IntegratedSecurity = string.IsNullOrEmpty(config?.Due?.Database?.Username)
            };
            if (!builder.IntegratedSecurity)
            {
                builder.UserID = config.Due.Database.Username;
                builder.Password = config.Due.Database.Password ?? string.Empty;
            }

            return builder.ConnectionString;
        }
    }
}
