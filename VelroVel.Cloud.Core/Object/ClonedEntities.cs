/*
 * Two holders that pair an integer Livello with a DistintaBase. The detail variant also carries
 * one DistintaBaseDettaglio.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class ClonedDistintaBaseDettaglioObject
    {
        public int Livello { get; set; }
        public DistintaBase DistintaBase { get; set; }
        public DistintaBaseDettaglio DistintaBaseDettaglio { get; set; }
    }

    public class ClonedDistintaBaseObject
    {
        public int Livello { get; set; }
        public DistintaBase DistintaBase { get; set; }
    }
}
