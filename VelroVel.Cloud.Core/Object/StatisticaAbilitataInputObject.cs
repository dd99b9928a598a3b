/*
 * Pairs a StatisticaAbilitataInputType enum value with an optional Id, null unless set.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class StatisticaAbilitataInputObject
    {
        public FwkEnumeratori.StatisticaAbilitataInputType StatisticaAbilitataInputType { get; set; }
        public long? Id { get; set; }
    }
}
