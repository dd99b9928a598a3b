/*
 * Names one warehouse and a list of MagazzinoLimitrofo entries, each with an IsInserisci flag. The
 * list starts empty.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class InputInsDelMagazzinoLimitrofoObject
    {
        public long MagazzinoId { get; set; }
        public List<InsDelMagazzinoLimitrofoObject> MagazziniLimitrofiObject { get; set; } = new List<InsDelMagazzinoLimitrofoObject>();
    }
}
