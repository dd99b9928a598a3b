using Newtonsoft.Json;
using System;

namespace VelroVel.Cloud.Core
{
    /// <summary>
    /// Reads a property that is present in the JSON, null included, into an Optional; Json.NET
    /// does not call it for an omitted property, which so stays null.
    /// </summary>
    public class OptionalJsonConverter<T> : JsonConverter<Optional<T>>
    {
        public override Optional<T> ReadJson(JsonReader reader, Type objectType, Optional<T> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            return new Optional<T>(serializer.Deserialize<T>(reader));
        }

        public override void WriteJson(JsonWriter writer, Optional<T> value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value.Value);
        }
    }
}
