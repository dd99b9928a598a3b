/*
 * Input for sending an outbound electronic invoice. It holds the invoice file as raw bytes, a
 * customer email with a flag for sending it, sending-service credentials and an office code.
 */
namespace VelroVel.Cloud.Core.Object.FatturaElettronica
{
    public class InvioFatturaAttivaObject
    {
        #region >> [REGION PROPRIETA']

        public byte[] FatturaElettronicaInBytes { get; set; }
        public string EmailCliente { get; set; }
        public bool IsInviaEmail { get; set; }
        public string UserServizioInvio { get; set; }
        public string PasswordServizioInvio { get; set; }
        public string CodiceUnivocoUfficio { get; set; }

        #endregion
    }
}
