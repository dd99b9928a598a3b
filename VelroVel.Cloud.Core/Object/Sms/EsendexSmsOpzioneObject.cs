/*
 * Adds MessageType to the shared SMS options, defaulting to the string "LL".
 */
using VelroVel.Cloud.Core.Object.Sms.Base;

namespace VelroVel.Cloud.Core.Object.Sms
{
    public class EsendexSmsOpzioneObject : BaseSmsOpzioniObject
    {
        public string MessageType { get; set; } = "LL";
    }
}
