/*
 * Query for invoice statuses: an optional number of days, sending-service credentials and an
 * office code.
 */
namespace VelroVel.Cloud.Core.Object.FatturaElettronica
{
    public class StatoFatturaAttivaObject
    {
        #region >> [REGION PROPRIETA']

        public int? Giorni { get; set; }
        public string UserServizioInvio { get; set; }
        public string PasswordServizioInvio { get; set; }
        public string CodiceUfficio { get; set; }

        #endregion
    }
}
