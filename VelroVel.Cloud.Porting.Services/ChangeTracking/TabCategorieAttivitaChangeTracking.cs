/*
 * Extends BaseChangeTracking with a single int property, IdCategoriaAttivita, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabCategorieAttivitaChangeTracking : BaseChangeTracking
    {
        public int IdCategoriaAttivita { get; set; }
    }
}
