/*
 * Read-side Abi bank entry: code, description, and the Abi and Cin values, all kept as strings,
 * which preserves any leading zeros.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.BancaAbi
{
    public class BancaAbiDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string Abi { get; set; }
        public string Cin { get; set; }
    }
}
