/*
 * Combines a UnitaMisura Da and A pair, each as an optional id plus a symbol, with an optional
 * DataOraConversione and optional ArticoloId, ArticoloCodice and ArticoloDescrizione.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class UnitaMisuraConversioneObject
    {
        public long? UnitaMisuraDaId { get; set; }
        public string UnitaMisuraDaSimbolo { get; set; }
        public long? UnitaMisuraAId { get; set; }
        public string UnitaMisuraASimbolo { get; set; }
        public DateTime? DataOraConversione { get; set; }
        public long? ArticoloId { get; set; }
        public string ArticoloCodice { get; set; }
        public string ArticoloDescrizione { get; set; }
        /// <summary>
        /// A string rather than System.Guid, so any text is accepted.
        /// </summary>
        public string Guid { get; set; }
    }
}
