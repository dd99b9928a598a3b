/*
 * Declares an empty class with no members, so it holds no data.
 */
namespace VelroVel.Cloud.Core.Object.Scheduler
{
    public class JobListItemExecuting
    {
    }
}
