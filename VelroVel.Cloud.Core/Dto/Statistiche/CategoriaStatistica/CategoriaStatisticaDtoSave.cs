/*
 * Save payload for a statistics category: code and description from its base, an optional parent
 * id and a category type.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Statistiche.CategoriaStatistica
{
    public class CategoriaStatisticaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? CategoriaStatisticaPadreId { get; set; }
        public TipoCategoriaStatisticaType TipoCategoriaStatisticaType { get; set; }
    }
}
