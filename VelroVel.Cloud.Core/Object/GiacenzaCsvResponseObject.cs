/*
 * Returns a single Log string as the whole response payload.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class GiacenzaCsvResponseObject
    {
        public string Log { get; set; }
    }
}
