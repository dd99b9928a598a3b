/*
 * Folder record holding a long id, a name and three int subscriber and blacklist counters.
 */
namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    public class Folder
    {
        public long id { get; set; }
        public string name { get; set; }
        public int uniqueSubscribers { get; set; }
        public int totalSubscribers { get; set; }
        public int totalBlacklisted { get; set; }
    }
}
