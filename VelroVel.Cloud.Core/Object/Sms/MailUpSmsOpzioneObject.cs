/*
 * Extends the shared SMS options with a ConsoleId string and an optional int ListId.
 */
using VelroVel.Cloud.Core.Object.Sms.Base;

namespace VelroVel.Cloud.Core.Object.Sms
{
    public class MailUpSmsOpzioneObject : BaseSmsOpzioniObject
    {
        public string ConsoleId { get; set; }
        public int? ListId { get; set; }
    }
}
