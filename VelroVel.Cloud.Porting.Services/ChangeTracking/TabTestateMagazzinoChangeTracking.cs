/*
 * Extends BaseChangeTracking with one settable int key property, IdTestata.
 */
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabTestateMagazzinoChangeTracking : BaseChangeTracking
    {
        public int IdTestata { get; set; }
    }
}
