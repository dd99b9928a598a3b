/*
 * Reads Velrovel.Cloud.Porting.ValidazioneConfig.json from the program folder into
 * ValidazioneConfig, which stays null until Load runs; a missing file makes File.ReadAllText
 * throw.
 */
using System.IO;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Porting.Services.Config
{
    public class ValidazioneConfigReader
    {
        public const string NomeFileConfig = "Velrovel.Cloud.Porting.ValidazioneConfig.json";

        public ValidazioneConfig ValidazioneConfig { get; private set; }

        public void Load()
        {
            ValidazioneConfig = JsonConvert.DeserializeObject<ValidazioneConfig>(File.ReadAllText(ConfigReader.PathFile(NomeFileConfig)));
        }
    }
}
