/*
 * Reports machine load as current CPU usage and available RAM, both returned as floats.
 */
namespace VelroVel.Cloud.Core.Performance
{
    public interface IMachinePerformanceService
    {
        float GetCurrentCpuUsage();
        float GetAvailableRam();
    }
}
