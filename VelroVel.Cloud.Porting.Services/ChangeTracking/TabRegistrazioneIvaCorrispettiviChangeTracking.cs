/*
 * Extends BaseChangeTracking with a single int property, idRegistrazione, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabRegistrazioneIvaCorrispettiviChangeTracking : BaseChangeTracking
    {
        public int idRegistrazione { get; set; }
    }
}
