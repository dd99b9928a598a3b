using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;

namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// Serializza i corpi delle richieste RestSharp con Newtonsoft.Json, come le Web API del cloud.
    /// </summary>
    public class NewtonsoftJsonSerializer : ISerializer, IDeserializer
    {
        public static readonly NewtonsoftJsonSerializer Default = new NewtonsoftJsonSerializer();

        public string ContentType { get; set; } = "application/json";

        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public T Deserialize<T>(IRestResponse response)
        {
            return JsonConvert.DeserializeObject<T>(response.Content);
        }
    }
}
