using System;
using System.IO;
using Newtonsoft.Json;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Porting.Services.Config.MainConfig;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.Services.Config
{
    /// <summary>
    /// Legge e riscrive Velrovel.Cloud.Porting.Config.json, accanto all'eseguibile.
    /// </summary>
    public class ConfigReader
    {
        public const string NomeFileConfig = "Velrovel.Cloud.Porting.Config.json";

        public RootConfig Config { get; private set; }

        public void Load()
        {
            Config = JsonConvert.DeserializeObject<RootConfig>(ReadAllText()) ?? new RootConfig();
        }

        public static void Writer(RootConfig config)
        {
            File.WriteAllText(PathFile(NomeFileConfig), JsonConvert.SerializeObject(config, Formatting.Indented, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
        }

        public static string ReadAllText()
        {
            return File.ReadAllText(PathFile(NomeFileConfig));
        }

        /// <summary>
        /// I file di configurazione stanno nella cartella del programma.
        /// </summary>
        internal static string PathFile(string nomeFile)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nomeFile);
        }
    }

    public static class ConfigReaderExtensions
    {
        /// <summary>
        /// Il CloudPortingType scritto nel file di configurazione; senza valore il porting va per change tracking.
        /// </summary>
        public static CloudPortingType GetCloudPortingType(this string cloudPortingType)
        {
            return string.IsNullOrWhiteSpace(cloudPortingType) ? CloudPortingType.ChangeTracking : FwkEnumeratori.ParseEnum<CloudPortingType>(cloudPortingType);
        }
    }
}
