/*
 * Declares an empty class with no members, so it holds no data.
 */
namespace VelroVel.Cloud.Core.Dto.Objects.FileServer
{
    public class FileNamesDto
    {
    }
}
