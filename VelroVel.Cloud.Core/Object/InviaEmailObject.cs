/*
 * Bundles one email's content (Oggetto, TitoloMessaggio, Messaggio, EmailType) with its
 * Destinatari and the SMTP host, port, credentials and sender used to send it.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class InviaEmailObject
    {
        public string Oggetto { get; set; }

        public string TitoloMessaggio { get; set; }

        public string Messaggio { get; set; }

        public FwkEnumeratori.EmailType EmailType { get; set; }
        public string Destinatari { get; set; }

        public string SmtpHost { get; set; }
        /// <summary>
        /// A non-nullable Int32, so it reads 0 when left unset.
        /// </summary>
        public Int32 SmtpPort { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public string SmtpFrom { get; set; }
    }
}
