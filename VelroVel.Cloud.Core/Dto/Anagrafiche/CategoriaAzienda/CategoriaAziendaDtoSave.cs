/*
 * Save shape that adds nothing to the code and description from BaseCodiceDescrizioneDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaAzienda
{
    public class CategoriaAziendaDtoSave : BaseCodiceDescrizioneDtoSave
    {

    }
}
