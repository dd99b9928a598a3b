/*
 * A subject group that adds no fields of its own; everything comes from
 * BaseAziendaAnagraficaEntity.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class GruppoSoggetto  : BaseAziendaAnagraficaEntity
    {
    }
}
