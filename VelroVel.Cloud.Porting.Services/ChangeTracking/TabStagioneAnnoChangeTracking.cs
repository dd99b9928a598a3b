/*
 * Extends BaseChangeTracking with a single string property, Stagione_Anno, defaulting to null.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabStagioneAnnoChangeTracking : BaseChangeTracking
    {
        public string Stagione_Anno { get; set; }
    }
}
