/*
 * Adds no members of its own; all its data comes from BaseAziendaAnagraficaEntity.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class StagioneAnno : BaseAziendaAnagraficaEntity
    {
    }
}
