using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml.Linq;

namespace VelroVel.AutoUpdater
{
    /// <summary>
    /// Aggiorna il programma in esecuzione dal feed XML degli aggiornamenti
    /// (&lt;item&gt;&lt;version&gt;a.b.c.d&lt;/version&gt;&lt;url&gt;pacchetto zip&lt;/url&gt;&lt;/item&gt;):
    /// se la versione del feed è più recente scarica lo zip e lo estrae sopra la cartella del programma.
    /// Ogni passo è notificato con AutoUpdaterLog.
    /// </summary>
    public static class AutoUpdater
    {
        public static event EventHandler<string> AutoUpdaterLog;

        #region Avvio

        /// <summary>
        /// Confronta il feed con la versione del programma in esecuzione (entry assembly) e, se più recente,
        /// installa l'aggiornamento nella sua cartella. Gli errori sono scritti nel log e non interrompono il chiamante.
        /// </summary>
        public static void Start(string appCastXmlUrl)
        {
            try
            {
                var programma = Assembly.GetEntryAssembly();
                var versioneCorrente = programma.GetName().Version;
                WriteLog($"Versione corrente: {versioneCorrente}");

                var aggiornamento = LeggiFeed(appCastXmlUrl);
                if (!IsVersioneNuova(aggiornamento.Versione, versioneCorrente))
                {
                    WriteLog("Nessun aggiornamento disponibile.");
                    return;
                }

                ScaricaEdEstrai(aggiornamento.Url, Path.GetDirectoryName(programma.Location));
                WriteLog($"Aggiornamento alla versione {aggiornamento.Versione} completato: sarà attivo dal prossimo avvio.");
            }
            catch (Exception ex)
            {
                WriteLog($"Aggiornamento non riuscito: {ex}");
            }
        }

        #endregion

        #region Feed

        /// <summary>
        /// Legge il primo item del feed; l'url del pacchetto può essere relativo al feed.
        /// </summary>
        public static AppCastItem LeggiFeed(string appCastXmlUrl)
        {
            WriteLog("Leggo il feed degli aggiornamenti: " + appCastXmlUrl);
            string xml;
            using (var client = new WebClient())
            {
                xml = client.DownloadString(appCastXmlUrl);
            }

            var item = XDocument.Parse(xml).Descendants("item").First();
            var result = new AppCastItem
            {
                Versione = Version.Parse(item.Element("version").Value.Trim()),
                Url = new Uri(new Uri(appCastXmlUrl), item.Element("url").Value.Trim()).ToString()
            };
            WriteLog($"Versione disponibile: {result.Versione}, pacchetto: {result.Url}");
            return result;
        }

        public static bool IsVersioneNuova(Version versioneDisponibile, Version versioneCorrente)
        {
            return versioneDisponibile > versioneCorrente;
        }

        #endregion

        #region Download ed estrazione

        /// <summary>
        /// Scarica il pacchetto zip e ne estrae i file sopra cartellaProgramma. Un file esistente viene prima
        /// rinominato in .old: su Windows un eseguibile (o una dll caricata) in uso non si può sovrascrivere,
        /// ma si può rinominare.
        /// </summary>
        public static void ScaricaEdEstrai(string zipUrl, string cartellaProgramma)
        {
            string zipPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            try
            {
                WriteLog("Scarico l'aggiornamento: " + zipUrl);
                using (var client = new WebClient())
                {
                    client.DownloadFile(zipUrl, zipPath);
                }

                WriteLog("Estraggo l'aggiornamento in: " + cartellaProgramma);
                using (var zip = ZipFile.OpenRead(zipPath))
                {
                    foreach (var entry in zip.Entries)
                    {
                        string destinazione = Path.Combine(cartellaProgramma, entry.FullName);
                        if (string.IsNullOrEmpty(entry.Name))
                        {
                            Directory.CreateDirectory(destinazione);
                            continue;
                        }

                        Directory.CreateDirectory(Path.GetDirectoryName(destinazione));
                        if (File.Exists(destinazione))
                        {
                            string vecchio = destinazione + ".old";
                            if (File.Exists(vecchio))
                                File.Delete(vecchio);
                            File.Move(destinazione, vecchio);
                        }

                        entry.ExtractToFile(destinazione);
                        WriteLog("Aggiornato: " + entry.FullName);
                    }
                }
            }
            finally
            {
                if (File.Exists(zipPath))
                    File.Delete(zipPath);
            }
        }

        #endregion

        private static void WriteLog(string message)
        {
            AutoUpdaterLog?.Invoke(null, message);
        }
    }

    /// <summary>
    /// Un item del feed degli aggiornamenti.
    /// </summary>
    public class AppCastItem
    {
        public Version Versione { get; set; }
        public string Url { get; set; }
    }
}
