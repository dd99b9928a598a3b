/*
 * Extends BaseChangeTracking with one settable int key, IdPagamento.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabTipoPagamentiChangeTracking : BaseChangeTracking
    {
        public int IdPagamento { get; set; }
    }
}
