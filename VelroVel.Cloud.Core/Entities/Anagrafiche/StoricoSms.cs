/*
 * Log of one SMS send: sender, provider, status, error, send date, recipients, credits used and a
 * send identifier.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class StoricoSms : BaseAziendaAnagraficaEntity
{
    public string Mittente { get; set; }
    public ProviderSmsType ProviderSmsType { get; set; }
    public string MessaggioErrore { get; set; }
    public SmsStatusType SmsStatusType { get; set; }
    public System.DateTime? DataInvio { get; set; }
    public string Destinatari { get; set; }
    /// <summary>
    /// Nullable, so "unknown" credits stay apart from a count of 0.
    /// </summary>
    public int? NumeroCreditiUsati { get; set; }
    public string IdentificativoInvio { get; set; }
}
