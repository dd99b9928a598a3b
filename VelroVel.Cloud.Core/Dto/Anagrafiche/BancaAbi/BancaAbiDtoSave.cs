/*
 * Save shape of the Abi bank entry; only Abi and Cin are declared, with Codice and Descrizione not
 * redeclared.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.BancaAbi
{
    public class BancaAbiDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public string Abi { get; set; }
        public string Cin { get; set; }
    }
}
