/*
 * Extends BaseChangeTracking with one int property, Id, defaulting to 0.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabPagamentiPrecontiChangeTracking : BaseChangeTracking
    {
        public int Id { get; set; }
    }
}
