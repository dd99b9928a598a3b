/*
 * Extends the unit-test service contract with a per-test database preparation step.
 */
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.UnitTest
{
    public interface IFidelityUnitTestService : IUnitTestService
    {
        Task PreparaDatiDatabaseAsync(string test);
    }
}
