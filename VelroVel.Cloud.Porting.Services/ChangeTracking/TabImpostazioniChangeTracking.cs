/*
 * Extends BaseChangeTracking with a single int property, idImpostazione, and no logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabImpostazioniChangeTracking : BaseChangeTracking
    {
        public int idImpostazione { get; set; }
    }
}
