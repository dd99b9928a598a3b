/*
 * Immutable log record. The constructor rejects a null message with ArgumentNullException and an
 * empty one with ArgumentException, then stores severity, message and an optional exception in
 * readonly fields.
 */
using System;

namespace VelroVel.Cloud.Core.Logger
{
    /// <summary>
    /// Classe con i dettagli dei log da passare
    /// </summary>
    public class LogEntry
    {
        public readonly System.Exception Exception;
        public readonly string Message;
        public readonly FwkEnumeratori.LoggingEventType Severity;

        public LogEntry(FwkEnumeratori.LoggingEventType severity, string message, System.Exception exception = null)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            // Only the exact empty string is rejected, so a message of spaces passes.
            if (message == string.Empty)
                throw new ArgumentException("empty", "message");

            this.Severity = severity;
            this.Message = message;
            this.Exception = exception;
        }
    }
}
