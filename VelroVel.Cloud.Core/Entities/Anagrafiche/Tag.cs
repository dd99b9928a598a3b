/*
 * A tag entity that adds no fields of its own beyond BaseAziendaAnagraficaEntity.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class Tag : BaseAziendaAnagraficaEntity
    {
    }
}
