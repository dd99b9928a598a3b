/*
 * Has the same shape as Folder: a long id, a name and three int counters.
 */
namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    public class List
    {
        public long id { get; set; }
        public string name { get; set; }
        public int uniqueSubscribers { get; set; }
        public int totalSubscribers { get; set; }
        public int totalBlacklisted { get; set; }
    }
}
