/*
 * Extends BaseChangeTracking with a single int property, idRiga, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabAssociazioneVariazioniChangeTracking : BaseChangeTracking
    {
        public int idRiga { get; set; }
    }
}
