/*
 * EntitaGruppo adds no members to BaseAziendaAnagraficaEntity; its constructor is empty.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class EntitaGruppo : BaseAziendaAnagraficaEntity
    {
        public EntitaGruppo()
        {
        }
    }
}
