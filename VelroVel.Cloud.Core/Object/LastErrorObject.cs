/*
 * Pairs an Error string with an optional long ChangeTrackingDownloadLastProcessedVersion, null
 * unless set.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class LastErrorObject
    {
        public string Error { get; set; }
        public long? ChangeTrackingDownloadLastProcessedVersion { get; set; }
    }
}
