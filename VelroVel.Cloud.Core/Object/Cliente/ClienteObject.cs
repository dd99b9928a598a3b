/*
 * Customer data for creation and update. Every field except Id is wrapped in Optional, and the
 * consents come as groups of a flag with start and end dates.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object.Cliente
{
    /// <summary>
    /// Classe base per la rappresentazione semplice del cliente per la creazione e l'aggiornamento del cliente stesso.
    /// </summary>
    public class ClienteObject
    {
        public long? Id { get; set; }
        public Optional<string> ExternalCustomerIdentifierDordator { get; set; }
        /// <summary>
        /// RequiredAttribute sits on the Optional&lt;string&gt; property, so validation checks the
        /// wrapper for null, not the inner string, and the empty-string rule for plain strings does
        /// not apply. Nome is the only field marked this way.
        /// </summary>
        [Required]
        public Optional<string> Nome { get; set; }
        public Optional<string> Cognome { get; set; }
        public Optional<string> CodiceFiscale { get; set; }
        public Optional<string> PartitaIva { get; set; }
        public Optional<string> Telefono { get; set; }
        public Optional<string> Telefono2 { get; set; }
        public Optional<string> Fax { get; set; }
        public Optional<string> Email { get; set; }
        public Optional<string> SitoInternet { get; set; }
        public Optional<string> Note { get; set; }
        /// <summary>
        /// Nothing in this class checks that a start date precedes its end date, or that dates are
        /// set when the flag is true.
        /// </summary>
        public Optional<bool> IsConsensoNotifiche { get; set; }
        public Optional<DateTime?> ConsensoNotificheDataInizio { get; set; }
        public Optional<DateTime?> ConsensoNotificheDataFine { get; set; }
        public Optional<bool> IsConsensoTrattamentoDati { get; set; }
        public Optional<DateTime?> ConsensoTrattamentoDatiDataInizio { get; set; }
        public Optional<DateTime?> ConsensoTrattamentoDatiDataFine { get; set; }
        public Optional<bool> IsConsensoEmail { get; set; }
        public Optional<DateTime?> ConsensoEmailDataInizio { get; set; }
        public Optional<DateTime?> ConsensoEmailDataFine { get; set; }
        public Optional<bool> IsConsensoSms { get; set; }
        public Optional<DateTime?> ConsensoSmsDataInizio { get; set; }
        public Optional<DateTime?> ConsensoSmsDataFine { get; set; }

        public Optional<bool> IsConsensoMarketingEInvio { get; set; }
        /// <summary>
        /// The marketing, profiling and third-party date properties drop the Data prefix used by
        /// the groups above, and the first two start with ConsensoConsenso. Code that maps them by
        /// name must use these exact names.
        /// </summary>
        public Optional<DateTime?> ConsensoConsensoMarketingEInvioInizio { get; set; }
        public Optional<DateTime?> ConsensoConsensoMarketingEInvioFine { get; set; }

        public Optional<bool> IsConsensoProfilazione { get; set; }
        public Optional<DateTime?> ConsensoConsensoProfilazioneInizio { get; set; }
        public Optional<DateTime?> ConsensoConsensoProfilazioneFine { get; set; }

        public Optional<bool> IsConsensoCessioneDatiATerzi { get; set; }
        public Optional<DateTime?> ConsensoCessioneDatiATerziInizio { get; set; }
        public Optional<DateTime?> ConsensoCessioneDatiATerziFine { get; set; }

        public Optional<DateTime?> DataDiNascita { get; set; }
        public Optional<string> FonteProvenienzaString { get; set; }
        public Optional<FwkEnumeratori.SessoType> SessoType { get; set; }
        /// <summary>
        /// These ids sit beside FonteProvenienzaString, which carries the source as text. The class
        /// does not say which one applies if both are sent.
        /// </summary>
        public Optional<long?> LinguaPreferitaId { get; set; }
        public Optional<long?> FonteProvenienzaId { get; set; }
    }
}
