using System;
using log4net;

namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// La base delle operazioni di download: il log va in VelroVel.Cloud.Porting.RestClient.Download.log.
    /// </summary>
    public class BaseOperationDownload
    {
        private static readonly ILog Log = LogManager.GetLogger("VelroVel.Cloud.Porting.RestClient.Download");

        public static void WriteDoubleLogInfo(string message) => BaseOperationLog.Info(Log, message, message);

        public static void WriteDoubleLogInfo(string messageConsole, string messageLog) => BaseOperationLog.Info(Log, messageConsole, messageLog);

        public static void WriteDoubleLogError(string message, Exception e = null) => BaseOperationLog.Error(Log, message, e);

        /// <summary>
        /// Nel download massivo il messaggio va solo nel log, non in console.
        /// </summary>
        public static void WriteDoubleLogInfo(string message, bool isAbilitaDownloadMassivo) => BaseOperationLog.Info(Log, isAbilitaDownloadMassivo ? null : message, message);
    }
}
