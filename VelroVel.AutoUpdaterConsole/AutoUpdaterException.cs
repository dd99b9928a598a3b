using System;

namespace VelroVel.AutoUpdaterConsole
{
    /// <summary>
    /// Gestisce le eccezioni produce dal AutoUpdater
    /// </summary>
    public class AutoUpdaterException : Exception
    {
        /// <summary>
        /// Passes the cause to the base, so InnerException keeps the original stack trace.
        /// </summary>
        public AutoUpdaterException(string messaggio, Exception exception)
            : base(messaggio, exception)
        {
        }
    }
}
