/*
 * Option values held as plain strings: API key and secret, Fon participant, user and PIN, and a
 * VAT id.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class ImpostazioniFiskalyOpzioneObject
    {
        public string ApiKey { get; set; }
        public string ApiSecret { get; set; }
        public string FonParticipantId { get; set; }
        public string FonUserId { get; set; }
        public string FonUserPin { get; set; }
        public string VatId { get; set; }
    }
}
