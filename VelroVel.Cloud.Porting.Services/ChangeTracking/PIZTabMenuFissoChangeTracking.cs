/*
 * Extends BaseChangeTracking with one int property, idMenuFisso, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabMenuFissoChangeTracking : BaseChangeTracking
    {
        public int idMenuFisso { get; set; }
    }
}
