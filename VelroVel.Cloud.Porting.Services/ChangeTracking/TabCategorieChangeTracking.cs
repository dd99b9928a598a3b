/*
 * Extends BaseChangeTracking with one int property, idCategoria, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabCategorieChangeTracking : BaseChangeTracking
    {
        public int idCategoria { get; set; }
    }
}
