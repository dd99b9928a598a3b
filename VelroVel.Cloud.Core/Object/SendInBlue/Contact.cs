using System;

namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    /// <summary>
    /// Contact record with an email, a long id, two blacklist flags and optional createdAt and
    /// modifiedAt, null when not supplied.
    /// </summary>
    public class Contact
    {
        public string email { get; set; }
        public long id { get; set; }
        public bool emailBlacklisted { get; set; }
        public bool smsBlacklisted { get; set; }
        public DateTime? createdAt { get; set; }
        public DateTime? modifiedAt { get; set; }
    }
}
