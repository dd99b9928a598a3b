/*
 * Holds only an option key on top of the company-scoped base fields.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Due
{
    public class TabOpzioniNonClonabili : BaseAziendaEntity
    {
        public string ChiaveOpzione { get; set; }
    }
}
