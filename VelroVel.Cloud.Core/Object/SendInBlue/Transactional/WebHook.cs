/*
 * Three classes mirror the JSON bodies of unsubscribed, error and delivered transactional webhook
 * events. Each JsonProperty attribute binds a C# property to an exact Newtonsoft.Json key,
 * including keys such as message-id and X-Mailin-custom that are not valid C# identifiers. All
 * three classes share the same set of keys. They differ in one type: TsEvent is int in the
 * unsubscribed class and long in the other two.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.SendInBlue.Transactional
{
    public class TransactionalWebhookUnsubscribedObject
    {
        /// <summary>
        /// The event name is kept as a plain string; nothing here checks it against the class it is
        /// read into.
        /// </summary>
        [JsonProperty("event")]
        public string Event { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("id")]
        public long Id { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so a missing date leaves DateTime.MinValue, and a present value
        /// must be parseable by Newtonsoft.Json or deserialization fails.
        /// </summary>
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("ts")]
        public long Ts { get; set; }

        /// <summary>
        /// The key contains a hyphen, so only the explicit name lets it bind.
        /// </summary>
        [JsonProperty("message-id")]
        public string MessageId { get; set; }

        /// <summary>
        /// An int here, so accepted values go up to Int32.MaxValue, 2147483647, while the other two
        /// classes read the same key as long.
        /// </summary>
        [JsonProperty("ts_event")]
        public int TsEvent { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// Bound by its exact key, hyphens and capitals included.
        /// </summary>
        [JsonProperty("X-Mailin-custom")]
        public string XMailinCustom { get; set; }

        [JsonProperty("sending_ip")]
        public string SendingIp { get; set; }

        /// <summary>
        /// Non-nullable, so an absent template_id reads as 0.
        /// </summary>
        [JsonProperty("template_id")]
        public long TemplateId { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null when tags is absent from the JSON.
        /// </summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        [JsonProperty("ts_epoch")]
        public long TsEpoch { get; set; }
    }

    public class TransactionalWebhookErrorObject
    {
        [JsonProperty("event")]
        public string Event { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("ts")]
        public long Ts { get; set; }

        [JsonProperty("message-id")]
        public string MessageId { get; set; }

        /// <summary>
        /// A long, so this class accepts values above the int range used by the unsubscribed class.
        /// </summary>
        [JsonProperty("ts_event")]
        public long TsEvent { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("X-Mailin-custom")]
        public string XMailinCustom { get; set; }

        [JsonProperty("sending_ip")]
        public string SendingIp { get; set; }

        [JsonProperty("template_id")]
        public long TemplateId { get; set; }

        /// <summary>
        /// Left uninitialised here as well, so a payload without tags gives null, not an empty
        /// list.
        /// </summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }

        [JsonProperty("ts_epoch")]
        public long TsEpoch { get; set; }

    }

    public class TransactionalWebhookDeliveredObject
    {
        [JsonProperty("event")]
        public string Event { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("id")]
        public long Id { get; set; }

        /// <summary>
        /// Has the same DateTime.MinValue default as the other classes when date is missing.
        /// </summary>
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("ts")]
        public long Ts { get; set; }

        [JsonProperty("message-id")]
        public string MessageId { get; set; }

        [JsonProperty("ts_event")]
        public long TsEvent { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("X-Mailin-custom")]
        public string XMailinCustom { get; set; }

        [JsonProperty("sending_ip")]
        public string SendingIp { get; set; }

        [JsonProperty("ts_epoch")]
        public long TsEpoch { get; set; }

        [JsonProperty("template_id")]
        public long TemplateId { get; set; }

        /// <summary>
        /// Null when tags is absent, as in the other two classes.
        /// </summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }
    }

}
