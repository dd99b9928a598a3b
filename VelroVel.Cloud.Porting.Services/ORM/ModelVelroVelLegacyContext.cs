using System.Data.Entity;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Config;

namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// Il database DUE esistente, con Entity Framework 6 sul provider SQL Server. Il database non è creato né
    /// migrato: nessun inizializzatore.
    /// </summary>
    public class ModelVelroVelLegacyContext : DbContext
    {
        static ModelVelroVelLegacyContext()
        {
            Database.SetInitializer<ModelVelroVelLegacyContext>(null);
        }

        /// <summary>
        /// Senza una stringa di connessione apre il database DUE di Velrovel.Cloud.Porting.Config.json.
        /// </summary>
        public ModelVelroVelLegacyContext(string dtoConnTok) : base(dtoConnTok ?? GetConnectionStringDue())
        {
        }

        public virtual DbSet<ComponentsVersions> ComponentsVersions { get; set; }

        private static string GetConnectionStringDue()
        {
            var configReader = new ConfigReader();
            configReader.Load();
            return BaseDALService.GetConnectionStringDue(configReader.Config);
        }
    }
}
