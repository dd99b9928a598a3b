/*
 * Extends BaseChangeTracking with one int property, IdProduttore, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabProduttoriChangeTracking : BaseChangeTracking
    {
        public int IdProduttore { get; set; }
    }
}
