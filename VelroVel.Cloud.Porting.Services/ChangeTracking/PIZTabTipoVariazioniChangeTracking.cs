/*
 * Extends BaseChangeTracking with a single int property, idTipoVariazione, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabTipoVariazioniChangeTracking : BaseChangeTracking
    {
        public int idTipoVariazione { get; set; }
    }
}
