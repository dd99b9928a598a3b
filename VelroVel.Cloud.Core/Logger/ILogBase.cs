/*
 * Defines a log sink that receives one LogEntry per Log call.
 */
namespace VelroVel.Cloud.Core.Logger
{
    public interface ILogBase
    {
        void Log(LogEntry entry);
    }
}
