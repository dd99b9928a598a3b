/*
 * Extends BaseChangeTracking with a single int property, idRiga, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class PIZTabIngredientiVariazioniChangeTracking : BaseChangeTracking
    {
        public int idRiga { get; set; }
    }
}
