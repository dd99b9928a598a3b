/*
 * Address input for a client. Every field except Id is an Optional<T> that is read and written
 * through a matching OptionalJsonConverter, so JSON handling of those fields follows that
 * converter instead of the default Newtonsoft rules. Id is a plain nullable long.
 */
using Newtonsoft.Json;
using System;

namespace VelroVel.Cloud.Core.Dto.Objects.Cliente
{
    public class ClienteIndirizzoDtoSave
    {
        public Nullable<long> Id { get; set; }
        /// <summary>
        /// The converter's type argument must equal the wrapped type; for example,
        /// Optional&lt;Nullable&lt;long&gt;&gt; on ZonaId uses
        /// OptionalJsonConverter&lt;Nullable&lt;long&gt;&gt;.
        /// </summary>
        [JsonConverter(typeof(OptionalJsonConverter<string>))]
        public Optional<string> Indirizzo { get; set; }
        [JsonConverter(typeof(OptionalJsonConverter<string>))]
        public Optional<string> CAP { get; set; }
        [JsonConverter(typeof(OptionalJsonConverter<string>))]
        public Optional<string> ComuneString { get; set; }
        [JsonConverter(typeof(OptionalJsonConverter<string>))]
        public Optional<string> ProvinciaString { get; set; }
        [JsonConverter(typeof(OptionalJsonConverter<string>))]
        public Optional<string> StatoString { get; set; }
        [JsonConverter(typeof(OptionalJsonConverter<string>))]
        public Optional<string> NumeroCivico { get; set; }
        [JsonConverter(typeof(OptionalJsonConverter<bool>))]
        public Optional<bool> IsIndirizzoPredefinito { get; set; }
        [JsonConverter(typeof(OptionalJsonConverter<bool>))]
        public Optional<bool> IsIndirizzoFatturazione { get; set; }
        /// <summary>
        /// Two layers: Optional wraps a Nullable&lt;long&gt;, so null is one of the values the
        /// wrapper can hold.
        /// </summary>
        [JsonConverter(typeof(OptionalJsonConverter<Nullable<long>>))]
        public Optional<Nullable<long>> ZonaId { get; set; }
        [JsonConverter(typeof(OptionalJsonConverter<bool>))]
        public Optional<bool> IsSettaDestinazioneFatturazione { get; set; }
    }
}
