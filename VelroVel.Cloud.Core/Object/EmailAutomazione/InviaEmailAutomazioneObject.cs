/*
 * Carries the text fields and recipient address of one automated email, plus an optional Guid
 * history code and an optional subject id.
 */
using System;

namespace VelroVel.Cloud.Core.Object.EmailAutomazione
{
    public class InviaEmailAutomazioneObject
    {
        #region >> [REGION PROPRIETA']

        /// <summary>
        /// This is a nullable Guid here, while the response type carries the same code as a string.
        /// </summary>
        public Guid? StoricoEmailAutomazioneCodice { get; set; }
        public string Oggetto { get; set; }
        public string Messaggio { get; set; }
        public string EmailDestinatario { get; set; }
        public long? SoggettoId { get; set; }

        #endregion
    }
}
