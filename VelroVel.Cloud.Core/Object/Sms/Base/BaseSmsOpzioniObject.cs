/*
 * Shared SMS options, Username, Password, BaseUrlApi and Sender, which EsendexSmsOpzioneObject and
 * MailUpSmsOpzioneObject inherit.
 */
namespace VelroVel.Cloud.Core.Object.Sms.Base
{
    public class BaseSmsOpzioniObject
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string BaseUrlApi { get; set; }
        public string Sender { get; set; }
    }
}
