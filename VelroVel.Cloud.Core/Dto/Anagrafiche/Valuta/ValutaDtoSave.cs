/*
 * Save input for a Valuta, adding only the Simbolo string.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta
{
    public class ValutaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public string Simbolo { get; set; }
    }
}
