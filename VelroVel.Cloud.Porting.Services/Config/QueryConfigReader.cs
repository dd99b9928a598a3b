/*
 * Reads Velrovel.Cloud.Porting.QueryConfig.json from the program folder into QueryConfig, which
 * stays null until Load runs; unlike ConfigReader.Load, there is no empty fallback.
 */
using System.IO;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Porting.Services.Config
{
    public class QueryConfigReader
    {
        public const string NomeFileConfig = "Velrovel.Cloud.Porting.QueryConfig.json";

        public QueryConfig QueryConfig { get; private set; }

        public void Load()
        {
            QueryConfig = JsonConvert.DeserializeObject<QueryConfig>(File.ReadAllText(ConfigReader.PathFile(NomeFileConfig)));
        }
    }
}
