using System;
using log4net;

namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// Il doppio log delle operazioni: la console con data e ora, e il log4net dell'operazione.
    /// </summary>
    internal static class BaseOperationLog
    {
        /// <summary>
        /// Una parte nulla o vuota non è scritta.
        /// </summary>
        internal static void Info(ILog log, string messageConsole, string messageLog)
        {
            if (!string.IsNullOrWhiteSpace(messageConsole))
                Console.WriteLine($"{DateTime.Now} - {messageConsole}");
            if (!string.IsNullOrWhiteSpace(messageLog))
                log.Info(messageLog);
        }

        /// <summary>
        /// La console riceve solo il messaggio dell'eccezione; l'eccezione intera va nel log.
        /// </summary>
        internal static void Error(ILog log, string message, Exception e)
        {
            log.Error(message, e);
            Console.WriteLine(e != null ? $"{DateTime.Now} - {message} -> {e.Message}" : $"{DateTime.Now} - {message}");
        }
    }
}
