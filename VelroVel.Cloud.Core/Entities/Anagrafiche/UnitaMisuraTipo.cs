/*
 * UnitaMisuraTipo adds nothing to BaseAziendaAnagraficaEntity; its constructor is empty.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class UnitaMisuraTipo : BaseAziendaAnagraficaEntity
    {
        public UnitaMisuraTipo()
        {
        }
    }
}
