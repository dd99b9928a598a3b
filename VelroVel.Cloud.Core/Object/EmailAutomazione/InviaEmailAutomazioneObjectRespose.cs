/*
 * Outcome of one email send: a sent flag, the history code as a string, and the Sendinblue message
 * identifier.
 */
namespace VelroVel.Cloud.Core.Object.EmailAutomazione
{
    public class InviaEmailAutomazioneObjectRespose
    {
        #region >> [REGION PROPRIETA']

        public bool IsInviato { get; set; }
        public string StoricoEmailAutomazioneCodice { get; set; }
        public string SendInBlueMessageIdentifier { get; set; }

        #endregion
    }
}
