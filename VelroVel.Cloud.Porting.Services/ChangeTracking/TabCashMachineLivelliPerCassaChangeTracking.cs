/*
 * Extends BaseChangeTracking with four settable properties: int IdCassa, string Valuta, decimal
 * Taglio and bool IsDispensabile. It has no behaviour.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabCashMachineLivelliPerCassaChangeTracking : BaseChangeTracking
    {
        public int IdCassa { get; set; }
        public string Valuta { get; set; }
        public decimal Taglio { get; set; }
        public bool IsDispensabile { get; set; }
    }
}
