/*
 * Extends BaseChangeTracking with an int idTestata and a string CodiceIva, held together on one
 * instance, without logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabRiepilogoAliquoteFatturaChangeTracking : BaseChangeTracking
    {
        public int idTestata { get; set; }
        public string CodiceIva { get; set; }
    }
}
