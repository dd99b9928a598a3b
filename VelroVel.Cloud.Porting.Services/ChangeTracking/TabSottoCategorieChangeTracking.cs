/*
 * Extends BaseChangeTracking with two int properties, idCategoria and idSottoCategoria, held
 * together on one instance, without logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabSottoCategorieChangeTracking : BaseChangeTracking
    {
        public int idCategoria { get; set; }
        public int idSottoCategoria { get; set; }
    }
}
