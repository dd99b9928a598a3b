/*
 * Extends BaseChangeTracking with four int properties: idArticolo and idVariante1, idVariante2 and
 * idVariante3. All default to 0 and none has logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabArticoliVariantiChangeTracking : BaseChangeTracking
    {
        public int idArticolo { get; set; }
        public int idVariante1 { get; set; }
        public int idVariante2 { get; set; }
        public int idVariante3 { get; set; }
    }
}
