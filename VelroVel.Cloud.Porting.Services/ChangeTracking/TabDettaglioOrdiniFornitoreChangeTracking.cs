/*
 * Extends BaseChangeTracking with two int properties, idOrdine and idRiga, held together on one
 * instance, without logic.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabDettaglioOrdiniFornitoreChangeTracking : BaseChangeTracking
    {
        public int idOrdine { get; set; }
        public int idRiga { get; set; }
    }
}
