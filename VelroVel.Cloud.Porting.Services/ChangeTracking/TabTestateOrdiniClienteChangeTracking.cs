/*
 * Extends BaseChangeTracking with one settable int key property, IdOrdine.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabTestateOrdiniClienteChangeTracking : BaseChangeTracking
    {
        public int IdOrdine { get; set; }
    }
}
