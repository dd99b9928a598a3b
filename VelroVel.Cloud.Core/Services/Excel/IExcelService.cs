/*
 * Declares an interface with no members, so it requires nothing of implementers.
 */
namespace VelroVel.Cloud.Core.Services.Excel
{
    public interface IExcelService
    {
    }
}
