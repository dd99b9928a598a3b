/*
 * Adds an integer Priorita to the base lookup entity; no range or uniqueness rule is enforced
 * here.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class StatoTavolo : BaseAziendaAnagraficaEntity
    {
        public int Priorita { get; set; }
    }
}
