using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using log4net.Config;

namespace VelroVel.AutoUpdaterConsole
{
    /// <summary>
    /// VelroVel.AutoUpdaterConsole.exe &lt;url feed xml&gt; &lt;percorso eseguibile client&gt; &lt;nome processo&gt;:
    /// avviato e atteso da InizializzazioneService.AutoUpdate, aggiorna i file del client dal feed.
    /// Esce con 0 se il client è aggiornato, con 1 se un argomento o un passo non è valido.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            XmlConfigurator.Configure();
            try
            {
                if (args.Length < 3)
                    throw new AutoUpdaterException("Argomenti: <url feed xml> <percorso eseguibile client> <nome processo>", null);

                // Init non mette il percorso del client tra virgolette: se contiene spazi arriva in più argomenti.
                Aggiorna(args[0], string.Join(" ", args, 1, args.Length - 2), args[args.Length - 1]);
                return 0;
            }
            catch (AutoUpdaterException ex)
            {
                Logger.WriteDoubleLogError(ex.Message, ex.InnerException);
                return 1;
            }
        }

        #region Aggiornamento

        private static void Aggiorna(string urlFeed, string eseguibile, string nomeProcesso)
        {
            Logger.WriteDoubleLogInfo($"{nomeProcesso}: aggiornamento di {eseguibile}");
            AutoUpdater.AutoUpdater.AutoUpdaterLog += (sender, message) => Logger.WriteDoubleLogInfo(message);

            var versioneCorrente = Passo("Lettura della versione del client", () => AssemblyName.GetAssemblyName(eseguibile).Version);
            Logger.WriteDoubleLogInfo($"Versione corrente: {versioneCorrente}");
            var aggiornamento = Passo("Lettura del feed", () => AutoUpdater.AutoUpdater.LeggiFeed(urlFeed));
            if (!AutoUpdater.AutoUpdater.IsVersioneNuova(aggiornamento.Versione, versioneCorrente))
            {
                Logger.WriteDoubleLogInfo("Nessun aggiornamento disponibile.");
                return;
            }

            Passo("Attesa della fine del client", () => AttendiClient(eseguibile));
            Passo("Installazione dell'aggiornamento", () => AutoUpdater.AutoUpdater.ScaricaEdEstrai(aggiornamento.Url, Path.GetDirectoryName(Path.GetFullPath(eseguibile))));
            Logger.WriteDoubleLogInfo($"Aggiornamento alla versione {aggiornamento.Versione} completato.");
        }

        /// <summary>
        /// Attende la fine dei processi del client, tranne quello che ha avviato l'aggiornamento: quello ne attende
        /// la fine (AutoUpdate) e usa i nuovi file dal prossimo avvio, perché i file in uso sono rinominati in .old.
        /// </summary>
        private static void AttendiClient(string eseguibile)
        {
            var processi = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(eseguibile));
            if (processi.Length == 0)
                return;

            var idPadre = Convert.ToInt32(new ManagementObject($"win32_process.handle='{Process.GetCurrentProcess().Id}'")["ParentProcessId"]);
            foreach (var processo in processi.Where(p => p.Id != idPadre))
            {
                Logger.WriteDoubleLogInfo($"Attendo la fine del processo {processo.ProcessName} ({processo.Id})");
                processo.WaitForExit();
            }
        }

        /// <summary>
        /// Esegue un passo dell'aggiornamento: un errore diventa un'AutoUpdaterException che lo nomina.
        /// </summary>
        private static T Passo<T>(string nome, Func<T> passo)
        {
            try
            {
                return passo();
            }
            catch (Exception ex)
            {
                throw new AutoUpdaterException(nome + " non riuscita", ex);
            }
        }

        private static void Passo(string nome, Action passo) => Passo(nome, () => { passo(); return true; });

        #endregion
    }
}
