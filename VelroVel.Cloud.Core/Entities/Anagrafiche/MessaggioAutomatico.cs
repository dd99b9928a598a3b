/*
 * Automatic-message template for a context type, with an active flag, an email subject and body,
 * SMS and app texts, and an email template string.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class MessaggioAutomatico : BaseAziendaAnagraficaEntity
{
    public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
    public bool IsAttivo { get; set; }
    public string OggettoEmail { get; set; }
    public string MessaggioEmail { get; set; }
    public string MessaggioSms { get; set; }
    public string MessaggioApp { get; set; }
    public string TemplateEmail { get; set; }
}
