/*
 * Extends BaseChangeTracking with one settable int key, IdListino.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabTipoListiniChangeTracking : BaseChangeTracking
    {
        public int IdListino { get; set; }
    }
}
