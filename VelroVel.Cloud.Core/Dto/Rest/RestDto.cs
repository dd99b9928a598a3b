/*
 * ApiResponseDto<T> wraps any payload with a version, a result code and error text. TokenDto holds
 * a token reply that uses OAuth 2 field names.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Rest
{
    public class ApiResponseDto<T>
    {
        public string version { get; set; }
        public string result_code { get; set; }
        public string error_message { get; set; }
        public T data { get; set; }
    }

    public class TokenDto
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string userName { get; set; }
        /// <summary>
        /// JsonProperty binds the JSON names .issued and .expires, which C# identifiers cannot
        /// spell.
        /// </summary>
        [JsonProperty(".issued")]
        public string issued { get; set; }
        [JsonProperty(".expires")]
        public string expires { get; set; }
        public string roles { get; set; }
    }
}
