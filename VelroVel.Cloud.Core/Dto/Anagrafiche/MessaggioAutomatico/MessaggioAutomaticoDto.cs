/*
 * Defines an automatic message in read and save forms. Each form holds a context enum, an active
 * flag, and separate texts for the email subject and body, the SMS, the app and an email template.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MessaggioAutomatico
{
  public class MessaggioAutomaticoDto : BaseAziendaEntityDto
  {
    /// <summary>
    /// Only the read form has this descriptive text for the context enum; apart from it, both forms
    /// list the same message fields.
    /// </summary>
    public string MessaggioAutomaticoContestoTypeDescrizione { get; set; }
    public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
    public string Codice { get; set; }
    public string Descrizione { get; set; }
    public bool IsAttivo { get; set; }
    public string OggettoEmail { get; set; }
    public string MessaggioEmail { get; set; }
    public string MessaggioSms { get; set; }
    public string MessaggioApp { get; set; }
    public string TemplateEmail { get; set; }

  }

  public class MessaggioAutomaticoDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
  {
    public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
    public bool IsAttivo { get; set; }
    public string OggettoEmail { get; set; }
    public string MessaggioEmail { get; set; }
    public string MessaggioSms { get; set; }
    public string MessaggioApp { get; set; }
    public string TemplateEmail { get; set; }

  }
}
