/*
 * Sends upload messages through BaseOperationLog to two places: the console with a timestamp, and
 * the log4net logger named for uploads. All members are static and share that one logger.
 */
using System;
using log4net;

namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// La base delle operazioni di upload: il log va in VelroVel.Cloud.Porting.RestClient.Upload.log.
    /// </summary>
    public class BaseOperationUpload
    {
        private static readonly ILog Log = LogManager.GetLogger("VelroVel.Cloud.Porting.RestClient.Upload");

        public static void WriteDoubleLogInfo(string message) => BaseOperationLog.Info(Log, message, message);

        /// <summary>
        /// If either part is null or whitespace, that destination is skipped, so a message can go
        /// only to the console or only to the log.
        /// </summary>
        public static void WriteDoubleLogInfo(string messageConsole, string messageLog) => BaseOperationLog.Info(Log, messageConsole, messageLog);

        public static void WriteDoubleLogError(string message, Exception e = null) => BaseOperationLog.Error(Log, message, e);
    }
}
