/*
 * Extends BaseChangeTracking with one settable int key, IdUbicazione.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabUbicazioniChangeTracking : BaseChangeTracking
    {
        public int IdUbicazione { get; set; }
    }
}
