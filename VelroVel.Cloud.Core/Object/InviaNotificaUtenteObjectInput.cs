/*
 * Input for sending a user notification by SMS, email or app message, with recipient data,
 * customer identifiers, and required company, group and language values.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class InviaNotificaUtenteObjectInput
    {
        public bool IsForzaBootstrap { get; set; }
       
        public string TelefonoDestinatarioSms { get; set; }
        public string EmailDestinatario { get; set; }

        public string MessaggioEmail { get; set; }
        public string OggettoEmail { get; set; }
        public string MessaggioSms { get; set; }
        public string MessaggioNotificheApp { get; set; }

        public string ExternalCustomerIdentifierWebApp { get; set; }
        public string ExternalCustomerIdentifierDordator { get; set; }

        /// <summary>
        /// This is marked Required on a nullable long, so validation fails when it is null.
        /// </summary>
        [Required]
        public long? AziendaIngressoId { get; set; }
        [Required]
        public long? GruppoAbilitativoId { get; set; }
        /// <summary>
        /// This is marked Required on a string, so validation also rejects empty or whitespace
        /// text.
        /// </summary>
        [Required]
        public string LinguaTagIETF { get; set; }


    }
}
