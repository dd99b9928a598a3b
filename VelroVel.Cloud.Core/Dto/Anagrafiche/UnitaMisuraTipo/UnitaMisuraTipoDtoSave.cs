/*
 * Save input for UnitaMisuraTipo that adds no members of its own.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraTipo
{
    public class UnitaMisuraTipoDtoSave : BaseCodiceDescrizioneDtoSave
    {
    }
}
