/*
 * Wraps a webhooks list of WebHook, created empty on construction.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    public class WebHooks
    {
        public List<WebHook> webhooks { get; set; } = new List<WebHook>();
    }
}
