/*
 * Extends BaseChangeTracking with two int properties, IdFamiglia and IdSottoFamiglia, held
 * together on one instance, without logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabSottoFamiglieChangeTracking : BaseChangeTracking
    {
        public int IdFamiglia { get; set; }
        public int IdSottoFamiglia { get; set; }
    }
}
