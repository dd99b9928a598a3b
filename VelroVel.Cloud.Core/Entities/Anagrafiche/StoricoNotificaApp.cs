using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

/// <summary>
/// Every field here, including DataInvio, may be left empty until a send is tried, since the date
/// is nullable.
/// </summary>
public class StoricoNotificaApp : BaseAziendaAnagraficaEntity
{
    public string ExternalCustomerId { get; set; }
    public NotificaAppStatusType NotificaAppStatusType { get; set; }
    public string MessaggioErrore { get; set; }
    public ProviderNotificaAppType ProviderNotificaAppType { get; set; }
    public System.DateTime? DataInvio { get; set; }

    /// <summary>
    /// Il codice della notifica principale di riferimento
    /// </summary>
    public string CodiceNotificaPrincipale { get; set; }

    /// <summary>
    /// Il Tipo Notifica
    /// </summary>
    public NotificaType NotificaType { get; set; }
}
