/*
 * Extends BaseChangeTracking with two int properties, idTestataMenu and idGruppoCategoria,
 * together on one instance, without logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabRegoleMenuChangeTracking : BaseChangeTracking
    {
        public int idTestataMenu { get; set; }
        public int idGruppoCategoria { get; set; }
    }
}
