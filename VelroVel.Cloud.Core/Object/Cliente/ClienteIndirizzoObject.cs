using System;

namespace VelroVel.Cloud.Core.Object.Cliente
{
    /// <summary>
    /// Classe base per la rappresentazione semplice dell'indirizzo per la creazione e l'aggiornamento dell'indirizzo stesso.
    /// </summary>
    public class ClienteIndirizzoObject
    {
        /// <summary>
        /// A null Id is treated as a new address, a value as an update of an existing one.
        /// </summary>
        public long? Id { get; set; }
        /// <summary>
        /// Fields are wrapped in Optional so that a field not supplied can be told apart from one
        /// supplied with an empty value.
        /// </summary>
        public Optional<string> Indirizzo { get; set; }
        public Optional<string> CAP { get; set; }
        public Optional<string> ComuneString { get; set; }
        public Optional<string> ProvinciaString { get; set; }
        public Optional<string> StatoString { get; set; }
        public Optional<string> NumeroCivico { get; set; }
        public Optional<bool> IsIndirizzoPredefinito { get; set; }
        public Optional<bool> IsIndirizzoFatturazione { get; set; }
        /// <summary>
        /// Optional of a nullable id: a supplied null is distinct from an absent field and can
        /// clear the zone.
        /// </summary>
        public Optional<long?> ZonaId { get; set; }
    }
}
