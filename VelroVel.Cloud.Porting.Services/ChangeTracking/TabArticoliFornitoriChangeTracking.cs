/*
 * Extends BaseChangeTracking with three properties: int IdArticolo, string CodiceArticoloFornitore
 * and int IdFornitore. It has no logic, and the string defaults to null.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabArticoliFornitoriChangeTracking : BaseChangeTracking
    {
        public int IdArticolo { get; set; }
        public string CodiceArticoloFornitore { get; set; }
        public int IdFornitore { get; set; }
    }
}
