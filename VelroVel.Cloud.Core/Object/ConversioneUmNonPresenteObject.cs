/*
 * Holds the same four fields as ConversioneUmDaVerificareObject, plus the Da and A UnitaMisura
 * symbols as strings; ArticoloId and DataOraConversione may be null.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class ConversioneUmNonPresenteObject
    {
        public long? ArticoloId { get; set; }
        public long UnitaMisuraDaId { get; set; }
        public long UnitaMisuraAId { get; set; }
        public DateTime? DataOraConversione { get; set; }
        public string UnitaMisuraDaSimbolo { get; set; }
        public string UnitaMisuraASimbolo { get; set; }
    }
}
