/*
 * Writes each message both to a log4net logger and to the console, where the line is prefixed with
 * the current local time; errors send the full exception to the log but only its message to the
 * console.
 */
using System;
using System.Reflection;

namespace VelroVel.AutoUpdaterConsole
{
    public static class Logger
    {
        /// <summary>
        /// The logger is named after the Logger class itself.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void WriteDoubleLogInfo(string message)
        {
            Log?.Info(message);
            Console.WriteLine(String.Format("{0} - {1}", DateTime.Now, message));
        }

        public static void WriteDoubleLogInfo(string messageConsole, string messageLog)
        {
            // Null or whitespace text skips that target, so one argument can write to a single
            // destination.
            if (!string.IsNullOrWhiteSpace(messageConsole))
                Console.WriteLine(String.Format("{0} - {1}", DateTime.Now, messageConsole));
            if (!string.IsNullOrWhiteSpace(messageLog))
                Log?.Info(messageLog);
        }

        public static void WriteDoubleLogError(string message, Exception e = null)
        {
            if (e != null)
            {
                Log?.Error(message, e);
                Console.WriteLine(String.Format("{0} - {1} -> {2}", DateTime.Now, message, e.Message));
            }
            else
            {
                Log?.Error(message);
                Console.WriteLine(String.Format("{0} - {1}", DateTime.Now, message));
            }
        }
    }
}
