/*
 * Extends BaseChangeTracking with a single int property, idImmagine, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabImmaginiProdottiChangeTracking : BaseChangeTracking
    {
        public int idImmagine { get; set; }
    }
}
