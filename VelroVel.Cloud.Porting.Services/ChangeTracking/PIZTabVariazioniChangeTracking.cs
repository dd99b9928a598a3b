/*
 * Extends BaseChangeTracking with a single int property, idVariazione, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabVariazioniChangeTracking : BaseChangeTracking
    {
        public int idVariazione { get; set; }
    }
}
