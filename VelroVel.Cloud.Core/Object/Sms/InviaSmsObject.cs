/*
 * Carries Messaggio, a Destinatari list with no initializer (so null until set) and an optional
 * StoricoSmsCodice Guid.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.Sms
{
    public class InviaSmsObject
    {
        public Guid? StoricoSmsCodice { get; set; }
        public string Messaggio { get; set; }
        public List<string> Destinatari { get; set; }
    }
}
