/*
 * Declares no members of its own; everything it has comes from BaseAziendaAnagraficaEntity.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class ProprietaCausaleRigaDocumento : BaseAziendaAnagraficaEntity
    {
    }
}
