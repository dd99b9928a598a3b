/*
 * Save input for an Ubicazione, adding only the int Ordinamento.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Ubicazione
{
    public class UbicazioneDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public int Ordinamento { get; set; }
    }
}
