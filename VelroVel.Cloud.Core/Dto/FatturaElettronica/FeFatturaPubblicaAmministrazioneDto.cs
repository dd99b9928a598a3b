/*
 * Holds public administration references for an invoice: a PubblicaAmministrazioneType plus
 * optional Cig, Cup, document number and date, and client identifier. NumeroDocumento is a string
 * here, while FeFatturaDto holds its own as a long.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using System;

    public class FeFatturaPubblicaAmministrazioneDto
    {
        public PubblicaAmministrazioneType PubblicaAmministrazioneType { get; set; }

        public string? Cig { get; set; }

        public string? Cup { get; set; }

        public string? NumeroDocumento { get; set; }

        public DateTime? DataDocumento { get; set; }

        public string? IdentificativoCliente { get; set; }
    }
}
