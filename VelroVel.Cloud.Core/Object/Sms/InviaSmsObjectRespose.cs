/*
 * Reports IsInviato, an optional NumeroCreditiUsati, IdentificativoInvio, and StoricoSmsCodice as
 * a string rather than the Guid used in InviaSmsObject.
 */
namespace VelroVel.Cloud.Core.Object.Sms
{
    public class InviaSmsObjectRespose
    {
        public bool IsInviato { get; set; }
        public int? NumeroCreditiUsati { get; set; }
        public string IdentificativoInvio { get; set; }
        public string StoricoSmsCodice { get; set; }
    }
}
