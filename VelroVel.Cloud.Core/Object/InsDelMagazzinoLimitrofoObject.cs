/*
 * One MagazzinoLimitrofoId with an IsInserisci bool that defaults to false.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class InsDelMagazzinoLimitrofoObject
    {
        public long MagazzinoLimitrofoId { get; set; }
        public bool IsInserisci { get; set; }
    }
}
