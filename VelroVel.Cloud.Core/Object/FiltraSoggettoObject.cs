/*
 * Filter for a Soggetto lookup by id, description, email and phones. It includes consent flags,
 * each with start and end dates, for notifications, data processing, email and SMS, plus two
 * search-mode switches.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class FiltraSoggettoObject
    {
        public long? SoggettoId { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string SoggettoEmail { get; set; }
        public string SoggettoTelefono { get; set; }
        public string SoggettoTelefono2 { get; set; }
        /// <summary>
        /// Each consent flag is a plain bool, so it defaults to false and cannot be left
        /// unspecified. The matching dates are nullable.
        /// </summary>
        public bool SoggettoIsConsensoNotifiche { get; set; }
        /// <summary>
        /// Because the dates are nullable, a range may be open at either end.
        /// </summary>
        public DateTime? SoggettoConsensoNotificheDataInizio { get; set; }
        public DateTime? SoggettoConsensoNotificheDataFine { get; set; }
        public bool SoggettoIsConsensoTrattamentoDati { get; set; }
        public DateTime? SoggettoConsensoTrattamentoDatiDataInizio { get; set; }
        public DateTime? SoggettoConsensoTrattamentoDatiDataFine { get; set; }
        public bool SoggettoIsConsensoEmail { get; set; }
        public DateTime? SoggettoConsensoEmailDataInizio { get; set; }
        public DateTime? SoggettoConsensoEmailDataFine { get; set; }
        public bool SoggettoIsConsensoSms { get; set; }
        public DateTime? SoggettoConsensoSmsDataInizio { get; set; }
        public DateTime? SoggettoConsensoSmsDataFine { get; set; }

        /// <summary>
        /// Da valorizzare a true se richiedo i soggetti destinazione
        /// </summary>
        public bool IsDestinazione { get; set; }

        /// <summary>
        /// solo se IsDestinazione = false, indica di voler cercare anche nel campo soggetto legame
        /// </summary>
        public bool IsSoggettoLegame { get; set; }
    }
}
