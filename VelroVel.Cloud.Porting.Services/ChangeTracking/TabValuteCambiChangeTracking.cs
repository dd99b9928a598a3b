/*
 * Extends BaseChangeTracking with three key parts: the strings ValutaIniziale and ValutaFinale and
 * the DateTime DataValidoDal.
 */
using System;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    public class TabValuteCambiChangeTracking : BaseChangeTracking
    {
        public string ValutaIniziale { get; set; }
        public string ValutaFinale { get; set; }
        public DateTime DataValidoDal { get; set; }
    }
}
