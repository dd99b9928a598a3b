/*
 * Holds the result of generating an electronic invoice XML: the file bytes, file name and content
 * type, plus the client email, which may be null.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    public class GeneraXmlFatturaElettronicaResponseDto
    {
        public byte[] FatturaElettronicaXml { get; set; }
        public string? EmailCliente { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
    }
}
