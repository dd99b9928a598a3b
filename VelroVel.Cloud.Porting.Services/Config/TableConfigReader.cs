using System.IO;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Porting.Services.Config
{
    public class TableConfigReader
    {
        public const string NomeFileConfig = "Velrovel.Cloud.Porting.TableConfig.json";

        public TableConfig.TableConfig TableConfig { get; private set; }

        public void Load()
        {
            TableConfig = JsonConvert.DeserializeObject<TableConfig.TableConfig>(File.ReadAllText(ConfigReader.PathFile(NomeFileConfig)));
        }

        /// <summary>
        /// Riscrive il file dopo la prima esecuzione e dopo AllTablesSql, che spegne IsImporta sulle tabelle importate.
        /// </summary>
        public static void Writer(TableConfig.TableConfig tableConfig)
        {
            File.WriteAllText(ConfigReader.PathFile(NomeFileConfig), JsonConvert.SerializeObject(tableConfig, Formatting.Indented));
        }
    }
}
