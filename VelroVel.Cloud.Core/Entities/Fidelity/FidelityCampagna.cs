using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    /// <summary>
    /// Campaign grouping initiatives; all its fields come from the base.
    /// </summary>
    public class FidelityCampagna : BaseAziendaAnagraficaEntity
    {
    }
}
