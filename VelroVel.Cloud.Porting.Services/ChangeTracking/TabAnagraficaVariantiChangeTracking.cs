/*
 * Extends BaseChangeTracking with one int property, ID, defaulting to 0.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabAnagraficaVariantiChangeTracking : BaseChangeTracking
    {
        public int ID { get; set; }
    }
}
