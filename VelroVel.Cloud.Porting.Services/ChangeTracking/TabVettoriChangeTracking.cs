/*
 * Extends BaseChangeTracking with one settable int key, IdVettore.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabVettoriChangeTracking : BaseChangeTracking
    {
        public int IdVettore { get; set; }
    }
}
