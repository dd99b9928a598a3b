/*
 * Webhook record with a url, a long id, optional createdAt and modifiedAt, a type string and an
 * events list of strings initialised empty.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    public class WebHook
    {
        public string url { get; set; }
        public long id { get; set; }
        public DateTime? createdAt { get; set; }
        public DateTime? modifiedAt { get; set; }
        public string type { get; set; }
        public List<string> events { get; set; } = new List<string>();
    }
}
