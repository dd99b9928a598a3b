/*
 * Six int counters, a sent count and an error count for each of SMS, automation email and app
 * notifications; each starts at 0.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class StoricoInvioConteggioPerMediumObject
    {
        public int SmsInviati { get; set; }

        public int SmsNonInviatiPerErrore { get; set; }

        public int EmailAutomazioneInviate { get; set; }

        public int EmailAutomazioneNonInviatePerErrore { get; set; }

        public int NotificheAppInviate { get; set; }

        public int NotificheAppNonInviatePerErrore { get; set; }
        
    }
}
