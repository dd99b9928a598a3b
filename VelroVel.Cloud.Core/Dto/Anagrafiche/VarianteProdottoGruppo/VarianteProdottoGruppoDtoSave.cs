/*
 * Save input for a VarianteProdottoGruppo with no members of its own.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdottoGruppo
{
    public class VarianteProdottoGruppoDtoSave : BaseCodiceDescrizioneDtoSave
    {
    }
}
