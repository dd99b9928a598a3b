/*
 * Tests ConfigReader against the config file in the test output folder. Loading a minimal JSON
 * must leave absent keys null, and Writer must persist changes that a fresh Load reads back. The
 * shipped file must target this machine and change-tracking porting. The first test overwrites the
 * real file and restores the saved text afterwards, so the second test still reads the shipped
 * content.
 */
using System.IO;
using VelroVel.Cloud.Porting.Services.Config;
using Xunit;

// Questo test riscrive il file di configurazione della cartella dei test, che i servizi e il programma leggono: i test
// girano uno alla volta.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelroVel.Tests.Services
{
    public class ConfigReaderTests
    {
        [Fact]
        public void Load_LeavesMissingKeysEmpty_WriterSavesWhatLoadReadsBack()
        {
            var path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, ConfigReader.NomeFileConfig);
            var shipped = File.ReadAllText(path);
            try
            {
                // Only WebApiAddress is given, yet the assertions reach through
                // VelroVelCloudPorting.Configuration and Due.Database without null checks, so Load
                // must still create those nested sections.
                File.WriteAllText(path, "{ \"VelroVelCloud\": { \"WebApi\": { \"WebApiAddress\": \"http://127.0.0.1:1/\" } } }");
                var reader = new ConfigReader();
                reader.Load();

                Assert.Equal("http://127.0.0.1:1/", reader.Config.VelroVelCloud.WebApi.WebApiAddress);
                Assert.Null(reader.Config.VelroVelCloudPorting.Configuration.IsAbilitaUpload);
                Assert.Null(reader.Config.Due.Database.DataSource);

                reader.Config.VelroVelCloud.WebApi.ClientIdentifier = "client-1";
                // Writer is static and takes the config to save; a second reader is used so the
                // value must come from disk, not from the first instance.
                ConfigReader.Writer(reader.Config);
                var reloaded = new ConfigReader();
                reloaded.Load();

                Assert.Equal("client-1", reloaded.Config.VelroVelCloud.WebApi.ClientIdentifier);
                Assert.Equal("http://127.0.0.1:1/", reloaded.Config.VelroVelCloud.WebApi.WebApiAddress);
                Assert.Contains("client-1", ConfigReader.ReadAllText());
            }
            finally
            {
                // Restoring in finally puts the shipped file back even when an assertion fails.
                File.WriteAllText(path, shipped);
            }
        }

        [Fact]
        public void ShippedConfig_PointsAtThisMachine_AndPortsByChangeTracking()
        {
            var reader = new ConfigReader();
            reader.Load();

            Assert.StartsWith("http://127.0.0.1", reader.Config.VelroVelCloud.WebApi.WebApiAddress);
            // GetCloudPortingType turns the configured CloudPortingType value into the enum, which
            // must be ChangeTracking.
            Assert.Equal(VelroVel.Cloud.Core.FwkEnumeratori.CloudPortingType.ChangeTracking, reader.Config.VelroVelCloudPorting.Configuration.CloudPortingType.GetCloudPortingType());
        }
    }
}
