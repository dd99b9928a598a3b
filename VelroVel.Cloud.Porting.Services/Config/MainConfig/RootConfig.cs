namespace VelroVel.Cloud.Porting.Services.Config.MainConfig
{
    /// <summary>
    /// Il contenuto di Velrovel.Cloud.Porting.Config.json. Le sezioni mancanti nel file restano vuote, e i valori
    /// mancanti restano null: i chiamanti applicano il proprio default.
    /// </summary>
    public class RootConfig
    {
        public VelroVelCloudPortingConfig VelroVelCloudPorting { get; set; } = new VelroVelCloudPortingConfig();
        public VelroVelCloudConfig VelroVelCloud { get; set; } = new VelroVelCloudConfig();
        public DueConfig Due { get; set; } = new DueConfig();
    }

    public class VelroVelCloudPortingConfig
    {
        public ConfigurationVelroVelCloudPorting Configuration { get; set; } = new ConfigurationVelroVelCloudPorting();
    }

    public class VelroVelCloudConfig
    {
        public ConfigurationVelroVelCloud Configuration { get; set; } = new ConfigurationVelroVelCloud();
        public WebApiVelroVelCloud WebApi { get; set; } = new WebApiVelroVelCloud();
        public DatabaseConfig Database { get; set; } = new DatabaseConfig();
    }

    public class DueConfig
    {
        public ConfigurationDue Configuration { get; set; } = new ConfigurationDue();
        public DatabaseConfig Database { get; set; } = new DatabaseConfig();
    }

    public class ConfigurationVelroVelCloud
    {
        public long? AziendaIngressoId { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public string LinguaTagIETF { get; set; }
    }

    public class WebApiVelroVelCloud
    {
        public string WebApiAddress { get; set; }
        public string ClientIdentifier { get; set; }
        public string Username { get; set; }
    }

    public class DatabaseConfig
    {
        public string DataSource { get; set; }
        public string InitialCatalog { get; set; }

        /// <summary>
        /// Per il database DUE: l'utente SQL Server, dove l'autenticazione di Windows non c'è (Mono su Linux).
        /// </summary>
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class ConfigurationDue
    {
        public int? IdUtente { get; set; }
    }
}
