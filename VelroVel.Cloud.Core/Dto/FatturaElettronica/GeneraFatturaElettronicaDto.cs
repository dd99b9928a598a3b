/*
 * Request DTOs for generating and for sending electronic invoices, each pairing a status-check
 * identifier string with a list of invoice ids that starts empty rather than null.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    public class InviaFatturaElettronicaDto
    {
        public string GuidStatusCheck { get; set; }

        public List<long> FattureDaInviareIds { get; set; } = new List<long>();
    }

    public class GeneraFatturaElettronicaDto
    {
        public string GuidStatusCheck { get; set; }

        public List<long> FattureDaGenerareIds { get; set; } = new List<long>();
    }
}
