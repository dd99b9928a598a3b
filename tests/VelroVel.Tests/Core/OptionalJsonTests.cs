/*
 * Checks that the optional-value properties of ClienteIndirizzoDtoSave keep three cases apart,
 * both when reading and when writing: a field left out of the JSON, a field sent as null and a
 * field with a value.
 */
using Newtonsoft.Json;
using VelroVel.Cloud.Core.Dto.Objects.Cliente;
using Xunit;

namespace VelroVel.Tests.Core
{
    public class OptionalJsonTests
    {
        [Fact]
        public void Deserialize_TellsOmittedFromNullAndValue()
        {
            var dto = JsonConvert.DeserializeObject<ClienteIndirizzoDtoSave>(
                "{\"Indirizzo\":\"Via Roma 1\",\"CAP\":null,\"ZonaId\":7,\"IsIndirizzoPredefinito\":true}");

            Assert.Equal("Via Roma 1", dto.Indirizzo.Value);
            Assert.NotNull(dto.CAP);
            // CAP was sent as null, so the wrapper exists but holds null; ComuneString was absent
            // and stays null itself.
            Assert.Null(dto.CAP.Value);
            Assert.Equal(7L, dto.ZonaId.Value);
            Assert.True(dto.IsIndirizzoPredefinito.Value);
            Assert.Null(dto.ComuneString);
            Assert.Null(dto.IsIndirizzoFatturazione);
        }

        [Fact]
        public void Serialize_WritesTheValue()
        {
            var json = JsonConvert.SerializeObject(new ClienteIndirizzoDtoSave { Indirizzo = "Via Roma 1", ZonaId = (long?)null },
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

            // With NullValueHandling.Ignore the unset properties drop out, yet ZonaId, which was
            // set to null, is still written as null.
            Assert.Equal("{\"Indirizzo\":\"Via Roma 1\",\"ZonaId\":null}", json);
        }
    }
}
