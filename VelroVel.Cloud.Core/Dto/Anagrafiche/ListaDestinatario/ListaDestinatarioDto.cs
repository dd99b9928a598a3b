/*
 * Defines a recipient list's read shape and its save shape. Both carry the same flags for being
 * active, notification, email and SMS consent, allowed destinations and subject links, along with
 * the context, list-type and phone-type enums. Only the read shape adds display text, and only for
 * the list type and phone type; the context enum has no text in either shape.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListaDestinatario
{
  public class ListaDestinatarioDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
  {
    /// <summary>
    /// These text companions to the enums below have no counterpart in the save shape.
    /// </summary>
    public string ListaDestinatarioTipoTypeDescrizione { get; set; }
    public string TelefonoTypeDescrizione { get; set; }
    public string Codice { get; set; }
    public string Descrizione { get; set; }
    public FwkEnumeratori.ListaDestinatarioTipoType ListaDestinatarioTipoType { get; set; }
    public FwkEnumeratori.MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
    public bool IsAttivo { get; set; }
    public bool IsConsensoNotifiche { get; set; }
    public bool IsConsensoEmail { get; set; }
    public bool IsConsensoSms { get; set; }
    public FwkEnumeratori.TelefonoType TelefonoType { get; set; }
    public bool IsConsentiDestinazioni { get; set; }
    public bool IsConsentiSoggettiLegami { get; set; }
  }

  public class ListaDestinatarioDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
  {
    public FwkEnumeratori.MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
    public FwkEnumeratori.ListaDestinatarioTipoType ListaDestinatarioTipoType { get; set; }
    public bool IsAttivo { get; set; }
    public bool IsConsensoNotifiche { get; set; }
    public bool IsConsensoEmail { get; set; }
    public bool IsConsensoSms { get; set; }
    public FwkEnumeratori.TelefonoType TelefonoType { get; set; }
    public bool IsConsentiDestinazioni { get; set; }
    public bool IsConsentiSoggettiLegami { get; set; }
  }
}
