/*
 * Extends BaseChangeTracking with one int property, id, defaulting to 0.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabGruppiVariazioniChangeTracking : BaseChangeTracking
    {
        public int id { get; set; }
    }
}
