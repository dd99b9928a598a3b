/*
 * Extends BaseChangeTracking with two int properties, idPietanza and idGruppoVariazione, both held
 * on the same instance, with no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabAssociazioneGruppiVariazioniChangeTracking : BaseChangeTracking
    {
        public int idPietanza { get; set; }
        public int idGruppoVariazione { get; set; }
    }
}
