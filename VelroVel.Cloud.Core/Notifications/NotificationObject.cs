/*
 * Notification payload for the user. Tipo defaults to Info and DataOra to the creation time, and
 * callers set the rest. ToString writes one "Name: value" line per field: Tipo and DataOra always,
 * the strings only when non-empty, and AziendaIdNotifica only when it has a value.
 */
using System;
using System.Text;

namespace VelroVel.Cloud.Core.Notifications
{
    /// <summary>
    /// Oggetto di utility di notifica in cui passare le informazioni da mostrare all'utente
    /// </summary>
    public class NotificationObject
    {
        public FwkEnumeratori.NotificationObjectType Tipo { get; set; } = FwkEnumeratori.NotificationObjectType.Info;
        /// <summary>
        /// DateTime.Now is read once, when the object is created, so this holds local server time
        /// at construction, not the time the notification is sent.
        /// </summary>
        public DateTime DataOra { get; set; } = DateTime.Now;
        public string Titolo { get; set; }
        public string Messaggio { get; set; }

        public string Controller { get; set; }
        public string HttpVerb { get; set; }

        public Nullable<long> AziendaIdNotifica { get; set; }
        public string UserNameNotifica { get; set; }
        public string NomeEntitaNotifica { get; set; }
        /// <summary>
        /// ProgressPercentage is never written by ToString, so it does not appear in the text form.
        /// </summary>
        public int ProgressPercentage { get; set; }

        /// <summary>
        /// Trasforma l'oggetto notifica in una stringa umanamente leggibile
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var Result = new StringBuilder();

            Result.AppendLine($"{nameof(Tipo)}: {Tipo}");
            Result.AppendLine($"{nameof(DataOra)}: {DataOra}");

            if (!string.IsNullOrEmpty(Titolo))
                Result.AppendLine($"Titolo: {Titolo}");

            if (!string.IsNullOrEmpty(Messaggio))
                Result.AppendLine($"Messaggio: {Messaggio}");

            if (!string.IsNullOrEmpty(Controller))
                Result.AppendLine($"Controller: {Controller}");

            if (!string.IsNullOrEmpty(HttpVerb))
                Result.AppendLine($"HttpVerb: {HttpVerb}");

            if (AziendaIdNotifica.HasValue)
                Result.AppendLine($"{nameof(AziendaIdNotifica)}: {AziendaIdNotifica}");

            if (!string.IsNullOrEmpty(UserNameNotifica))
                Result.AppendLine($"UserNameNotifica: {UserNameNotifica}");

            if (!string.IsNullOrEmpty(NomeEntitaNotifica))
                Result.AppendLine($"NomeEntitaNotifica: {NomeEntitaNotifica}");

            return Result.ToString();
        }


    }
}
