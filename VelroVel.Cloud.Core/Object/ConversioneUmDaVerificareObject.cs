/*
 * Holds a pair of UnitaMisura ids, Da and A, plus ArticoloId and DataOraConversione, which stay
 * null unless set.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class ConversioneUmDaVerificareObject
    {
        public long? ArticoloId { get; set; }
        public long UnitaMisuraDaId { get; set; }
        public long UnitaMisuraAId { get; set; }
        public DateTime? DataOraConversione { get; set; }
    }
}
